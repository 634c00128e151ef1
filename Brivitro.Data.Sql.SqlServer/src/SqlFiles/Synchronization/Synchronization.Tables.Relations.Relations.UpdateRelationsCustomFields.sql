-- Overwrites, in the relations the import stages, the custom fields that this documentation takes from the source
-- (update_values) and that relations show; one UPDATE a field, its name from custom_fields.
DECLARE @cf_name NVARCHAR(128);
DECLARE @sql NVARCHAR(MAX);
DECLARE cf_cursor CURSOR LOCAL FAST_FORWARD FOR
    SELECT DISTINCT cf.[field_name]
    FROM [documentation_custom_fields] dcf
    INNER JOIN [custom_fields] cf ON dcf.[custom_field_id] = cf.[custom_field_id]
    WHERE dcf.[database_id] = @database_id
        AND dcf.[update_values] = 1
        AND cf.[relation_visibility] = 1;

OPEN cf_cursor;
FETCH NEXT FROM cf_cursor INTO @cf_name;
WHILE @@FETCH_STATUS = 0
BEGIN
    SET @sql = N'
    UPDATE tr
    SET tr.' + QUOTENAME(@cf_name) + N' = ir.' + QUOTENAME(@cf_name) + N'
    FROM [tmp_import_relations] ir
    INNER JOIN [tmp_staging_import_relations_tables] irt ON ir.[id] = irt.[tmp_import_relation_id]
    INNER JOIN [tables_relations] tr ON tr.[pk_table_id] = irt.[pk_table_id]
        AND tr.[fk_table_id] = irt.[fk_table_id]
        AND tr.[name] = ir.[name]
    WHERE ir.[update_id] = @update_id
        AND ir.[database_id] = @database_id;';
    EXEC sp_executesql @sql, N'@database_id INT, @update_id INT', @database_id, @update_id;
    FETCH NEXT FROM cf_cursor INTO @cf_name;
END
CLOSE cf_cursor;
DEALLOCATE cf_cursor;
