-- Counts the objects of the documentation set to be ignored with this name, schema (a NULL schema matching an empty one)
-- and type.
SELECT COUNT(*)
FROM [ignored_objects] io
WHERE io.[database_id] = @database_id
    AND io.[object_type] = @object_type
    AND io.[name] = @name
    AND COALESCE(io.[schema], '') = COALESCE(@schema, '');
