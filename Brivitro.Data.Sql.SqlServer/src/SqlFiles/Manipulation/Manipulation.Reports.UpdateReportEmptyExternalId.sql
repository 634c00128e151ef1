-- Gives the report found by name, schema (NULL as empty) and type in the documentation the external id it lacks.
UPDATE [reports]
SET [external_id] = @external_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id
    AND [object_type] = @object_type
    AND [name] = @name
    AND COALESCE([schema], '') = COALESCE(@schema, '')
    AND NULLIF([external_id], '') IS NULL;
