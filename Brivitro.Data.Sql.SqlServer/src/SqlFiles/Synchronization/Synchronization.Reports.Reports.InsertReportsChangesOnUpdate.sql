-- Logs an UPDATED change, with the repository's values as the before values, for each staged report marked updated;
-- runs before UpdateReports overwrites them.
INSERT INTO [reports_changes] ([report_id], [database_id], [schema], [name], [external_id], [folder_external_id], [url],
    [embed_url], [object_type], [subtype], [definition], [before_schema], [before_name], [before_external_id],
    [before_folder_external_id], [before_url], [before_embed_url], [before_object_type], [before_subtype],
    [before_definition], [dbms_last_modification_date], [operation], [valid_from], [update_id])
SELECT ir.[report_id], ir.[database_id], ir.[schema], ir.[name], ir.[external_id], ir.[folder_external_id], ir.[url],
    ir.[embed_url], ir.[object_type], ir.[subtype], ir.[definition], r.[schema], r.[name], r.[external_id],
    r.[folder_external_id], r.[url], r.[embed_url], r.[object_type], r.[subtype],
    r.[definition], ir.[dbms_last_modification_date], 'UPDATED', GETDATE(), @update_id
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[report_id] = r.[report_id]
WHERE ir.[update_id] = @update_id
    AND ir.[database_id] = @database_id
    AND ir.[sct_updated] = 1;
