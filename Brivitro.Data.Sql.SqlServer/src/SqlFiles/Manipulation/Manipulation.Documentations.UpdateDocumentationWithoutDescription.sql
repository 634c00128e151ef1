-- Saves a documentation's name, title and the given custom fields.
UPDATE [databases]
SET [name] = @name,
    [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [database_id] = @database_id;
