-- Stages a history row for each column that history_changes_columns tracks for parameters, where the import brings a
-- value for a parameter of a procedure of this update and the repository holds none (a new parameter holds none at
-- all); runs before the parameters are updated. row_id is filled in by UpdateParameterRowIdTmpHistoryChanges.
DECLARE @column_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE column_name_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT [column_name] FROM [history_changes_columns] WHERE [parameters] = 1;

OPEN column_name_cursor;
FETCH NEXT FROM column_name_cursor INTO @column_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    INSERT INTO [tmp_changes_history] ([update_id], [database_id], [table], [column], [tmp_table_row_id], [row_id], [value],
        [value_plain], [user_id], [product], [client_version], [source_id])
    SELECT @update_id, @database_id, ''parameters'', @column_name, ipar.[id], NULL, ipar.' + QUOTENAME(@column_name) + N',
        NULL, @license_id, @product, @product_version, NULL
    FROM [tmp_import_parameters] ipar
    INNER JOIN [procedures] p ON ipar.[procedure_id] = p.[procedure_id]
    LEFT JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
    WHERE ipar.[database_id] = @database_id
        AND ipar.[update_id] = @update_id
        AND p.[status] <> ''D''
        AND p.[update_id] = @update_id
        AND DATALENGTH(ipar.' + QUOTENAME(@column_name) + N') <> 0
        AND (par.' + QUOTENAME(@column_name) + N' IS NULL OR DATALENGTH(par.' + QUOTENAME(@column_name) + N') = 0);';
    EXEC sp_executesql @sql,
        N'@update_id INT, @database_id INT, @column_name NVARCHAR(128), @license_id INT, @product NVARCHAR(MAX), @product_version NVARCHAR(MAX)',
        @update_id, @database_id, @column_name, @license_id, @product, @product_version;
    FETCH NEXT FROM column_name_cursor INTO @column_name;
END
CLOSE column_name_cursor;
DEALLOCATE column_name_cursor;
