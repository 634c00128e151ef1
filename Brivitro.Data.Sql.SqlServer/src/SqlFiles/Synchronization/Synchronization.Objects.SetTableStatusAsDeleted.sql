-- Marks the table deleted by this update: no longer in the source as of the server time.
UPDATE [tables]
SET [status] = 'D',
    [exists_in_dbms] = 0,
    [update_id] = @update_id,
    [synchronization_date] = COALESCE(@server_time, GETDATE()),
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE [table_id] = @object_id;
