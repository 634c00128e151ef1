-- The id of a procedure of the documentation by its name and schema (a NULL schema matching an empty one), of the given
-- type when one is given.
SELECT TOP (1) p.[procedure_id]
FROM [procedures] p
WHERE p.[database_id] = @database_id
    AND p.[name] = @name
    AND COALESCE(p.[schema], '') = COALESCE(@schema, '')
    AND (@object_type IS NULL OR p.[object_type] = @object_type)
ORDER BY p.[procedure_id];
