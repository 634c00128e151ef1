-- The documentation's active tables and views (and the other objects kept with them) with their types.
SELECT [table_id], [object_type]
FROM [tables]
WHERE [database_id] = @database_id
    AND ISNULL([status], 'A') <> 'D';
