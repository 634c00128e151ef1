-- Stages a history row for each column that history_changes_columns tracks for reports, where the import brings a
-- value and the repository holds none (a new report holds none at all); runs before the reports are updated. row_id is
-- filled in once new reports have their ids (UpdateReportRowIdTmpHistoryChanges).
DECLARE @column_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE column_name_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT [column_name] FROM [history_changes_columns] WHERE [reports] = 1;

OPEN column_name_cursor;
FETCH NEXT FROM column_name_cursor INTO @column_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    INSERT INTO [tmp_changes_history] ([update_id], [database_id], [table], [column], [tmp_table_row_id], [row_id], [value],
        [value_plain], [user_id], [product], [client_version], [source_id])
    SELECT @update_id, @database_id, ''reports'', @column_name, ir.[id], NULL, ir.' + QUOTENAME(@column_name) + N',
        NULL, @license_id, @product, @product_version, NULL
    FROM [tmp_import_reports] ir
    LEFT JOIN [reports] r ON r.[report_id] = ir.[report_id]
    WHERE ir.[database_id] = @database_id
        AND ir.[update_id] = @update_id
        AND ir.[status] <> ''D''
        AND DATALENGTH(ir.' + QUOTENAME(@column_name) + N') <> 0
        AND (r.' + QUOTENAME(@column_name) + N' IS NULL OR DATALENGTH(r.' + QUOTENAME(@column_name) + N') = 0);';
    EXEC sp_executesql @sql,
        N'@update_id INT, @database_id INT, @column_name NVARCHAR(128), @license_id INT, @product NVARCHAR(MAX), @product_version NVARCHAR(MAX)',
        @update_id, @database_id, @column_name, @license_id, @product, @product_version;
    FETCH NEXT FROM column_name_cursor INTO @column_name;
END
CLOSE column_name_cursor;
DEALLOCATE column_name_cursor;
