-- The id of a table of the documentation by its external id, of the given type when one is given.
SELECT TOP (1) t.[table_id]
FROM [tables] t
WHERE t.[database_id] = @database_id
    AND t.[external_id] = @external_id
    AND (@object_type IS NULL OR t.[object_type] = @object_type)
ORDER BY t.[table_id];
