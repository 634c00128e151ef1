-- Saves a documentation's filter (which objects an import takes).
UPDATE [databases]
SET [filter] = @filter,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
