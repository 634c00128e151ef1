-- Logs a DELETED change for each procedure of the documentation that this update marked deleted (DeleteProcedures).
INSERT INTO [procedures_changes] ([database_id], [procedure_id], [schema], [name], [external_id], [object_type],
    [definition], [function_type], [subtype], [operation], [dbms_last_modification_date], [valid_to], [update_id])
SELECT p.[database_id], p.[procedure_id], p.[schema], p.[name], p.[external_id], p.[object_type],
    p.[definition], p.[function_type], p.[subtype], 'DELETED', p.[dbms_last_modification_date], GETDATE(), @update_id
FROM [procedures] p
WHERE p.[update_id] = @update_id
    AND p.[database_id] = @database_id
    AND p.[status] = 'D';
