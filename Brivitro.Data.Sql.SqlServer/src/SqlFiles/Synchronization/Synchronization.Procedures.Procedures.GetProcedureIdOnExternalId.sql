-- The id of a procedure of the documentation by its external id, of the given type when one is given.
SELECT TOP (1) p.[procedure_id]
FROM [procedures] p
WHERE p.[database_id] = @database_id
    AND p.[external_id] = @external_id
    AND (@object_type IS NULL OR p.[object_type] = @object_type)
ORDER BY p.[procedure_id];
