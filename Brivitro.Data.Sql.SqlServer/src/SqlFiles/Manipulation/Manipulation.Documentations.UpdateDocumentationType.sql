-- Saves a documentation's type.
UPDATE [databases]
SET [type] = @type,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
