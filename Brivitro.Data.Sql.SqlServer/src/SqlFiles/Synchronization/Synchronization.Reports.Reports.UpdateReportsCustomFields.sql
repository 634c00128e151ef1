-- Overwrites, in the matched reports, the custom fields that this documentation takes from the source (update_values)
-- and that reports show; one UPDATE a field, its name from custom_fields.
DECLARE @cf_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE cf_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT cf.[field_name]
    FROM [documentation_custom_fields] dcf
    INNER JOIN [custom_fields] cf ON dcf.[custom_field_id] = cf.[custom_field_id]
    WHERE dcf.[database_id] = @database_id
        AND dcf.[update_values] = 1
        AND cf.[report_visibility] = 1;

OPEN cf_cursor;
FETCH NEXT FROM cf_cursor INTO @cf_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    UPDATE r
    SET r.' + QUOTENAME(@cf_name) + N' = ir.' + QUOTENAME(@cf_name) + N'
    FROM [reports] r
    INNER JOIN [tmp_import_reports] ir ON r.[report_id] = ir.[report_id]
    WHERE ir.[status] <> ''D''
        AND ir.[database_id] = @database_id
        AND ir.[update_id] = @update_id;';
    EXEC sp_executesql @sql, N'@database_id INT, @update_id INT', @database_id, @update_id;
    FETCH NEXT FROM cf_cursor INTO @cf_name;
END
CLOSE cf_cursor;
DEALLOCATE cf_cursor;
