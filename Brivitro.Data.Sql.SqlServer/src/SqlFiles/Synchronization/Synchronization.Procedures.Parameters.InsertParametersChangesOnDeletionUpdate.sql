-- Logs a DELETED change for each parameter of a procedure of this update that the update marked deleted.
INSERT INTO [parameters_changes] ([database_id], [parameter_id], [procedure_id], [ordinal_position], [parameter_mode],
    [name], [datatype], [data_length], [operation], [valid_to], [update_id])
SELECT p.[database_id], par.[parameter_id], p.[procedure_id], par.[ordinal_position], par.[parameter_mode],
    par.[name], par.[datatype], par.[data_length], 'DELETED', GETDATE(), @update_id
FROM [parameters] par
INNER JOIN [procedures] p ON par.[procedure_id] = p.[procedure_id]
WHERE par.[update_id] = @update_id
    AND par.[status] = 'D'
    AND p.[database_id] = @database_id
    AND p.[update_id] = @update_id;
