-- Marks the procedure as found in the source and synchronized at the server time by @synchronized_by.
UPDATE [procedures]
SET [exists_in_dbms] = 1,
    [synchronization_date] = COALESCE(@server_time, GETDATE()),
    [synchronized_by] = @synchronized_by,
    [modified_by] = @modified_by
WHERE [procedure_id] = @object_id;
