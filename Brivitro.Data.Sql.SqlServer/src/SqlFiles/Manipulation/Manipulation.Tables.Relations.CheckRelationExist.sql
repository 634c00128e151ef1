-- A row when the relation exists.
SELECT 1 AS [exists]
FROM [tables_relations]
WHERE [table_relation_id] = @table_relation_id;
