-- A row when the relation already holds this pair of primary and foreign key columns.
SELECT 1 AS [exists]
FROM [tables_relations_columns]
WHERE [table_relation_id] = @table_relation_id
    AND [column_pk_id] = @column_pk_id
    AND [column_fk_id] = @column_fk_id;
