-- Records the end of an import at the server's time.
UPDATE [schema_updates]
SET [end_time] = GETDATE(),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [update_id] = @update_id;
