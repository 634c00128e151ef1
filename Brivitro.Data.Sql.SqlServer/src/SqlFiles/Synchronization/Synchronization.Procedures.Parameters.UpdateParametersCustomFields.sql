-- Overwrites, in the matched parameters of the procedures of this update, the custom fields that this documentation
-- takes from the source (update_values) and that parameters show; one UPDATE a field, its name from custom_fields.
DECLARE @cf_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE cf_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT cf.[field_name]
    FROM [documentation_custom_fields] dcf
    INNER JOIN [custom_fields] cf ON dcf.[custom_field_id] = cf.[custom_field_id]
    WHERE dcf.[database_id] = @database_id
        AND dcf.[update_values] = 1
        AND cf.[parameter_visibility] = 1;

OPEN cf_cursor;
FETCH NEXT FROM cf_cursor INTO @cf_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    UPDATE par
    SET par.' + QUOTENAME(@cf_name) + N' = ipar.' + QUOTENAME(@cf_name) + N'
    FROM [parameters] par
    INNER JOIN [procedures] p ON par.[procedure_id] = p.[procedure_id]
    INNER JOIN [tmp_import_parameters] ipar ON par.[parameter_id] = ipar.[parameter_id]
    WHERE ipar.[database_id] = @database_id
        AND ipar.[update_id] = @update_id
        AND p.[update_id] = @update_id;';
    EXEC sp_executesql @sql, N'@database_id INT, @update_id INT', @database_id, @update_id;
    FETCH NEXT FROM cf_cursor INTO @cf_name;
END
CLOSE cf_cursor;
DEALLOCATE cf_cursor;
