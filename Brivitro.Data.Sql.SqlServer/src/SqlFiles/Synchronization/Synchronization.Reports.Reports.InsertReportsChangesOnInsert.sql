-- Logs an ADDED change for each staged report marked inserted; nothing on a documentation's first import (update of
-- type IMPORT), where every report would count as added.
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [reports_changes] ([report_id], [database_id], [schema], [name], [external_id], [folder_external_id],
        [url], [embed_url], [object_type], [subtype], [definition], [dbms_last_modification_date], [operation],
        [valid_from], [update_id])
    SELECT ir.[report_id], ir.[database_id], ir.[schema], ir.[name], ir.[external_id], ir.[folder_external_id],
        ir.[url], ir.[embed_url], ir.[object_type], ir.[subtype], ir.[definition], ir.[dbms_last_modification_date], 'ADDED',
        GETDATE(), @update_id
    FROM [tmp_import_reports] ir
    INNER JOIN [reports] r ON ir.[report_id] = r.[report_id]
    WHERE ir.[update_id] = @update_id
        AND ir.[database_id] = @database_id
        AND ir.[sct_inserted] = 1;
