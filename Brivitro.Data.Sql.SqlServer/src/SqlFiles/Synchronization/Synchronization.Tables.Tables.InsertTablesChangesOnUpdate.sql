-- Logs an UPDATED change, with the values before and after, for each staged table that UpdateSctFlags marked; runs
-- before UpdateTables overwrites the values before.
INSERT INTO [tables_changes] ([table_id], [database_id], [schema], [name], [object_type], [subtype], [definition],
    [before_schema], [before_name], [before_object_type], [before_subtype], [before_definition],
    [dbms_last_modification_date], [operation], [valid_from], [update_id], [external_id], [before_external_id])
SELECT t.[table_id], @database_id, it.[schema], it.[name], it.[object_type], it.[subtype], it.[definition],
    t.[schema], t.[name], t.[object_type], t.[subtype], t.[definition],
    it.[dbms_last_modification_date], 'UPDATED', GETDATE(), @update_id, it.[external_id], t.[external_id]
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[table_id] = t.[table_id]
WHERE it.[update_id] = @update_id
    AND it.[database_id] = @database_id
    AND it.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND it.[sct_updated] = 1;
