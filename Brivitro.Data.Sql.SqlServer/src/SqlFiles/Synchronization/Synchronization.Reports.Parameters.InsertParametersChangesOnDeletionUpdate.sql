-- Logs a DELETED change for each parameter of a report of this update that the update marked deleted.
INSERT INTO [parameters_changes] ([database_id], [parameter_id], [report_id], [ordinal_position], [parameter_mode],
    [name], [datatype], [data_length], [operation], [valid_to], [update_id])
SELECT r.[database_id], par.[parameter_id], r.[report_id], par.[ordinal_position], par.[parameter_mode],
    par.[name], par.[datatype], par.[data_length], 'DELETED', GETDATE(), @update_id
FROM [parameters] par
INNER JOIN [reports] r ON par.[report_id] = r.[report_id]
WHERE par.[update_id] = @update_id
    AND par.[status] = 'D'
    AND r.[database_id] = @database_id
    AND r.[update_id] = @update_id;
