-- Logs a DELETED change for each table that DeleteTables marked deleted in this update.
INSERT INTO [tables_changes] ([table_id], [database_id], [schema], [name], [object_type], [subtype], [definition],
    [dbms_last_modification_date], [operation], [valid_from], [update_id], [external_id])
SELECT t.[table_id], @database_id, t.[schema], t.[name], t.[object_type], t.[subtype], t.[definition],
    t.[dbms_last_modification_date], 'DELETED', GETDATE(), @update_id, t.[external_id]
FROM [tables] t
WHERE t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND t.[status] = 'D';
