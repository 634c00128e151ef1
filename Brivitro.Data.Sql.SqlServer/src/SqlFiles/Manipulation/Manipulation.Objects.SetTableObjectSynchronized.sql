-- Marks the table as found in the source and synchronized at the server time by @synchronized_by.
UPDATE [tables]
SET [exists_in_dbms] = 1,
    [synchronization_date] = COALESCE(@server_time, GETDATE()),
    [synchronized_by] = @synchronized_by,
    [modified_by] = @modified_by
WHERE [table_id] = @object_id;
