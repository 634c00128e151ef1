-- Marks the report as found in the source and synchronized at the server time by @synchronized_by.
UPDATE [reports]
SET [exists_in_dbms] = 1,
    [synchronization_date] = COALESCE(@server_time, GETDATE()),
    [synchronized_by] = @synchronized_by,
    [modified_by] = @modified_by
WHERE [report_id] = @object_id;
