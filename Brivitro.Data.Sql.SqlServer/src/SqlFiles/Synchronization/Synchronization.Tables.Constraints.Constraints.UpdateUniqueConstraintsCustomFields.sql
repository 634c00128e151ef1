-- Overwrites, in the unique constraints the import stages, the custom fields that this documentation takes from the
-- source (update_values) and that keys show; one UPDATE a field, its name from custom_fields.
DECLARE @cf_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE cf_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT cf.[field_name]
    FROM [documentation_custom_fields] dcf
    INNER JOIN [custom_fields] cf ON dcf.[custom_field_id] = cf.[custom_field_id]
    WHERE dcf.[database_id] = @database_id
        AND dcf.[update_values] = 1
        AND cf.[key_visibility] = 1;

OPEN cf_cursor;
FETCH NEXT FROM cf_cursor INTO @cf_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    UPDATE uc
    SET uc.' + QUOTENAME(@cf_name) + N' = iuc.' + QUOTENAME(@cf_name) + N'
    FROM [unique_constraints] uc
    INNER JOIN [tables] t ON uc.[table_id] = t.[table_id]
    INNER JOIN [tmp_import_unique_constraints] iuc ON uc.[name] = iuc.[name]
        AND t.[name] = iuc.[object_name]
        AND COALESCE(t.[schema], '''') = COALESCE(iuc.[object_schema], '''')
        AND (iuc.[object_type] IS NULL OR t.[object_type] = iuc.[object_type])
        AND t.[database_id] = iuc.[database_id]
    WHERE iuc.[update_id] = @update_id
        AND iuc.[database_id] = @database_id
        AND t.[update_id] = @update_id;';
    EXEC sp_executesql @sql, N'@database_id INT, @update_id INT', @database_id, @update_id;
    FETCH NEXT FROM cf_cursor INTO @cf_name;
END
CLOSE cf_cursor;
DEALLOCATE cf_cursor;
