-- Marks the procedure found by name, schema (NULL as empty) and type in the documentation as found in the source.
UPDATE [procedures]
SET [exists_in_dbms] = 1,
    [modified_by] = @modified_by
WHERE [database_id] = @database_id
    AND [object_type] = @object_type
    AND [name] = @name
    AND COALESCE([schema], '') = COALESCE(@schema, '');
