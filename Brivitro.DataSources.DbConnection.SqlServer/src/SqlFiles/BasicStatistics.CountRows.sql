SELECT
    [s].[name] AS [SCHEMA],
    [t].[name] AS [NAME],
    CAST(NULL AS NVARCHAR(128)) AS [EXTERNAL_ID],
    SUM([p].[rows]) AS [ROW_COUNT]
FROM [{@CUSTOM_PARAMETER_DATABASE_NAME}].[sys].[tables] AS [t]
JOIN [{@CUSTOM_PARAMETER_DATABASE_NAME}].[sys].[schemas] AS [s] ON [s].[schema_id] = [t].[schema_id]
JOIN [{@CUSTOM_PARAMETER_DATABASE_NAME}].[sys].[partitions] AS [p] ON [p].[object_id] = [t].[object_id] AND [p].[index_id] IN (0, 1)
WHERE [t].[is_ms_shipped] = 0
GROUP BY [s].[name], [t].[name]
