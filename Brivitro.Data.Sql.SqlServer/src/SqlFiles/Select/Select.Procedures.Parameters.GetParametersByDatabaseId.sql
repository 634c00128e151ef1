-- The parameters of a documentation's procedures, without those of status @not_status (NULL: all).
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
FROM [parameters]
    INNER JOIN [procedures] ON [parameters].[procedure_id] = [procedures].[procedure_id]
    INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
WHERE [procedures].[database_id] = @database_id
    AND (@not_status IS NULL OR ISNULL([parameters].[status], '') <> @not_status)
ORDER BY [parameters].[procedure_id], [parameters].[ordinal_position], [parameters].[parameter_id]
