-- Overwrites, in the matched columns of the reports of this update, the custom fields that this documentation takes
-- from the source (update_values) and that columns show; one UPDATE a field, its name from custom_fields.
DECLARE @cf_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE cf_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT cf.[field_name]
    FROM [documentation_custom_fields] dcf
    INNER JOIN [custom_fields] cf ON dcf.[custom_field_id] = cf.[custom_field_id]
    WHERE dcf.[database_id] = @database_id
        AND dcf.[update_values] = 1
        AND cf.[column_visibility] = 1;

OPEN cf_cursor;
FETCH NEXT FROM cf_cursor INTO @cf_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    UPDATE c
    SET c.' + QUOTENAME(@cf_name) + N' = ic.' + QUOTENAME(@cf_name) + N'
    FROM [columns] c
    INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
    INNER JOIN [tmp_import_columns] ic ON c.[column_id] = ic.[column_id]
        AND r.[report_id] = ic.[report_id]
    WHERE ic.[database_id] = @database_id
        AND ic.[update_id] = @update_id
        AND r.[update_id] = @update_id;';
    EXEC sp_executesql @sql, N'@database_id INT, @update_id INT', @database_id, @update_id;
    FETCH NEXT FROM cf_cursor INTO @cf_name;
END
CLOSE cf_cursor;
DEALLOCATE cf_cursor;
