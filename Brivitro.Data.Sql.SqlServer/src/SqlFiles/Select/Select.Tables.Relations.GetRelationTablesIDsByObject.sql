-- The pairs of objects related to an object (not deleted relations), as foreign key side and primary key side.
SELECT DISTINCT [tr].[fk_table_id],
    [tr].[pk_table_id]
FROM [tables_relations] [tr]
WHERE ([tr].[fk_table_id] = @table_id OR [tr].[pk_table_id] = @table_id)
    AND ISNULL([tr].[status], 'A') <> 'D'
