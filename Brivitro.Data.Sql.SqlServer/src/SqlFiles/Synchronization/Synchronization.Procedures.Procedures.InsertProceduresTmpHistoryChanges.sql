-- Stages a history row for each column that history_changes_columns tracks for procedures, where the import brings a
-- value and the repository holds none (a new procedure holds none at all); runs before the procedures are updated.
-- row_id is filled in once new procedures have their ids (UpdateProcedureRowIdTmpHistoryChanges).
DECLARE @column_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE column_name_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT [column_name] FROM [history_changes_columns] WHERE [procedures] = 1;

OPEN column_name_cursor;
FETCH NEXT FROM column_name_cursor INTO @column_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    INSERT INTO [tmp_changes_history] ([update_id], [database_id], [table], [column], [tmp_table_row_id], [row_id], [value],
        [value_plain], [user_id], [product], [client_version], [source_id])
    SELECT @update_id, @database_id, ''procedures'', @column_name, ip.[id], NULL, ip.' + QUOTENAME(@column_name) + N',
        CASE WHEN @column_name = ''description'' THEN ip.[description_plain] END,
        @license_id, @product, @product_version, NULL
    FROM [tmp_import_procedures] ip
    LEFT JOIN [procedures] p ON p.[procedure_id] = ip.[procedure_id]
    WHERE ip.[database_id] = @database_id
        AND ip.[update_id] = @update_id
        AND ip.[status] <> ''D''
        AND DATALENGTH(ip.' + QUOTENAME(@column_name) + N') <> 0
        AND (p.' + QUOTENAME(@column_name) + N' IS NULL OR DATALENGTH(p.' + QUOTENAME(@column_name) + N') = 0);';
    EXEC sp_executesql @sql,
        N'@update_id INT, @database_id INT, @column_name NVARCHAR(128), @license_id INT, @product NVARCHAR(MAX), @product_version NVARCHAR(MAX)',
        @update_id, @database_id, @column_name, @license_id, @product, @product_version;
    FETCH NEXT FROM column_name_cursor INTO @column_name;
END
CLOSE column_name_cursor;
DEALLOCATE column_name_cursor;
