-- Renames a data process.
UPDATE [data_processes]
SET [name] = @name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [process_id] = @process_id;
