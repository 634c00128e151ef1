-- Saves a documentation's title.
UPDATE [databases]
SET [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
