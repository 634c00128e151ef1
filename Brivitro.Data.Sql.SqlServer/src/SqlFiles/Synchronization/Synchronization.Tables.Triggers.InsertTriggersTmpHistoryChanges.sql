-- Stages a history row for each trigger property that history_changes_columns tracks for triggers, where the import
-- brings a value and the repository holds none (a new trigger holds none at all); row_id is filled in once new triggers
-- have their ids (UpdateTriggersRowIdTmpHistoryChanges).
DECLARE @column_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE column_name_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT [column_name] FROM [history_changes_columns] WHERE [triggers] = 1;

OPEN column_name_cursor;
FETCH NEXT FROM column_name_cursor INTO @column_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    INSERT INTO [tmp_changes_history] ([update_id], [database_id], [table], [column], [tmp_table_row_id], [row_id], [value],
        [value_plain], [user_id], [product], [client_version], [source_id])
    SELECT @update_id, @database_id, ''triggers'', @column_name, itr.[id], NULL, itr.' + QUOTENAME(@column_name) + N', NULL,
        @license_id, @product, @product_version, NULL
    FROM [tmp_import_triggers] itr
    INNER JOIN [tables] t ON itr.[table_id] = t.[table_id]
    LEFT JOIN [triggers] tr ON itr.[trigger_id] = tr.[trigger_id]
    WHERE itr.[update_id] = @update_id
        AND itr.[database_id] = @database_id
        AND t.[update_id] = @update_id
        AND DATALENGTH(itr.' + QUOTENAME(@column_name) + N') <> 0
        AND (tr.' + QUOTENAME(@column_name) + N' IS NULL OR DATALENGTH(tr.' + QUOTENAME(@column_name) + N') = 0);';
    EXEC sp_executesql @sql,
        N'@update_id INT, @database_id INT, @column_name NVARCHAR(128), @license_id INT, @product NVARCHAR(MAX), @product_version NVARCHAR(MAX)',
        @update_id, @database_id, @column_name, @license_id, @product, @product_version;
    FETCH NEXT FROM column_name_cursor INTO @column_name;
END
CLOSE column_name_cursor;
DEALLOCATE column_name_cursor;
