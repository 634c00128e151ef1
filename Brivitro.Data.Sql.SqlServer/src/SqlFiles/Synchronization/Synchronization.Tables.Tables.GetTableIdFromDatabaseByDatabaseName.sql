-- The ids of a table by its name and schema in every documentation of the database named @database_name on the host
-- @database_host (a NULL schema matching an empty one), of the given type when one is given.
SELECT t.[table_id]
FROM [tables] t
INNER JOIN [databases] d ON t.[database_id] = d.[database_id]
WHERE d.[name] = @database_name
    AND d.[host] = @database_host
    AND t.[name] = @name
    AND COALESCE(t.[schema], '') = COALESCE(@schema, '')
    AND (@object_type IS NULL OR t.[object_type] = @object_type);
