-- Logs an UPDATED change, with the repository's values as the before values, for each staged procedure marked updated;
-- runs before UpdateProcedures overwrites them.
INSERT INTO [procedures_changes] ([database_id], [procedure_id], [schema], [name], [external_id], [object_type],
    [definition], [function_type], [subtype], [before_object_type], [before_definition], [before_function_type],
    [before_subtype], [operation], [dbms_last_modification_date], [valid_from], [update_id])
SELECT ip.[database_id], ip.[procedure_id], ip.[schema], ip.[name], ip.[external_id], ip.[object_type],
    ip.[definition], ip.[function_type], ip.[subtype], p.[object_type], p.[definition], p.[function_type],
    p.[subtype], 'UPDATED', ip.[dbms_last_modification_date], GETDATE(), @update_id
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[procedure_id] = p.[procedure_id]
WHERE ip.[update_id] = @update_id
    AND ip.[database_id] = @database_id
    AND ip.[sct_updated] = 1;
