-- The parameters (not deleted) of a procedure for its document.
SELECT [parameters].[parameter_id],
    [parameters].[procedure_id],
    [parameters].[report_id],
    [parameters].[ordinal_position],
    [parameters].[parameter_mode],
    [parameters].[name],
    [parameters].[description],
    [parameters].[datatype],
    [parameters].[data_length],
    [parameters].[source],
    [parameters].[status],
    [databases].[name] AS [database_name]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [parameters]
    INNER JOIN [procedures] ON [parameters].[procedure_id] = [procedures].[procedure_id]
    INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
WHERE [parameters].[procedure_id] = @procedure_id
    AND ISNULL([parameters].[status], 'A') <> 'D'
ORDER BY [parameters].[ordinal_position], [parameters].[parameter_id]
