-- Marks the procedure deleted by this update: no longer in the source as of the server time.
UPDATE [procedures]
SET [status] = 'D',
    [exists_in_dbms] = 0,
    [update_id] = @update_id,
    [synchronization_date] = COALESCE(@server_time, GETDATE()),
    [modified_by] = @modified_by,
    [last_modification_date] = COALESCE(@server_time, GETDATE())
WHERE [procedure_id] = @object_id;
