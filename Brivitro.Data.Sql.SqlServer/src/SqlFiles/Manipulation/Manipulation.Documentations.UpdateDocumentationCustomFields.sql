-- Saves the given custom fields of a documentation.
UPDATE [databases]
SET [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [database_id] = @database_id;
