-- Flags the staged reports for the change log while the repository still holds the old values: updated when an active
-- imported report changed its schema, name, folder, links, subtype or definition (NULL taken as empty); inserted when
-- the source brings back a report deleted in the repository or one a user created.
UPDATE ir
SET [sct_updated] = 1
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[report_id] = r.[report_id]
WHERE ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id
    AND r.[status] = 'A'
    AND ir.[status] <> 'D'
    AND r.[source] = 'DBMS'
    AND (ISNULL(r.[schema], '') <> ISNULL(ir.[schema], '')
        OR ISNULL(r.[name], '') <> ISNULL(ir.[name], '')
        OR ISNULL(r.[folder_external_id], '') <> ISNULL(ir.[folder_external_id], '')
        OR ISNULL(r.[url], '') <> ISNULL(ir.[url], '')
        OR ISNULL(r.[embed_url], '') <> ISNULL(ir.[embed_url], '')
        OR ISNULL(r.[subtype], '') <> ISNULL(ir.[subtype], '')
        OR ISNULL(r.[definition], '') <> ISNULL(ir.[definition], ''));

UPDATE ir
SET [sct_inserted] = 1
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[report_id] = r.[report_id]
WHERE ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id
    AND ir.[status] = 'A'
    AND (r.[status] = 'D' OR r.[source] = 'USER');
