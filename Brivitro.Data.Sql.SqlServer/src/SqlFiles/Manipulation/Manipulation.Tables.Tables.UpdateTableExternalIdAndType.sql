-- Sets the external id, type and subtype of the table found by name and schema (NULL as empty) in the documentation.
UPDATE [tables]
SET [external_id] = @external_id,
    [object_type] = @object_type,
    [subtype] = @subtype,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id
    AND [name] = @name
    AND COALESCE([schema], '') = COALESCE(@schema, '');
