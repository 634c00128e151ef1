-- Saves a documentation's class.
UPDATE [databases]
SET [class] = @class,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
