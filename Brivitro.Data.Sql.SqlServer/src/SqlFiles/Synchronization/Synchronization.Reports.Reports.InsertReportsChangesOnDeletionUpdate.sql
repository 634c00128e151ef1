-- Logs a DELETED change for each report of the documentation that this update marked deleted (DeleteReports).
INSERT INTO [reports_changes] ([report_id], [database_id], [schema], [name], [external_id], [folder_external_id], [url],
    [embed_url], [object_type], [subtype], [definition], [dbms_last_modification_date], [operation], [valid_to],
    [update_id])
SELECT r.[report_id], r.[database_id], r.[schema], r.[name], r.[external_id], r.[folder_external_id], r.[url],
    r.[embed_url], r.[object_type], r.[subtype], r.[definition], r.[dbms_last_modification_date], 'DELETED', GETDATE(),
    @update_id
FROM [reports] r
WHERE r.[update_id] = @update_id
    AND r.[database_id] = @database_id
    AND r.[status] = 'D';
