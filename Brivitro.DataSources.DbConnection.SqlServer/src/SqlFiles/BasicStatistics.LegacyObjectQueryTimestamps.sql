-- Index usage since the server last started: reads (seeks, scans, lookups) and updates of each table.
SELECT
    [s].[name] AS [SCHEMA],
    [t].[name] AS [NAME],
    CAST(NULL AS NVARCHAR(128)) AS [EXTERNAL_ID],
    MAX(CASE
        WHEN [u].[last_user_seek] IS NOT NULL
            AND ([u].[last_user_scan] IS NULL OR [u].[last_user_seek] >= [u].[last_user_scan])
            AND ([u].[last_user_lookup] IS NULL OR [u].[last_user_seek] >= [u].[last_user_lookup]) THEN [u].[last_user_seek]
        WHEN [u].[last_user_scan] IS NOT NULL
            AND ([u].[last_user_lookup] IS NULL OR [u].[last_user_scan] >= [u].[last_user_lookup]) THEN [u].[last_user_scan]
        ELSE [u].[last_user_lookup]
    END) AS [LAST_QUERY_DATE_TIME],
    SUM([u].[user_seeks] + [u].[user_scans] + [u].[user_lookups]) AS [NUMBER_OF_USER_QUERIES],
    MAX([u].[last_user_update]) AS [LAST_USER_UPDATE],
    SUM([u].[user_updates]) AS [NUMBER_OF_USER_UPDATE],
    CAST(NULL AS DATETIME) AS [LAST_LOAD_TIME]
FROM [{@CUSTOM_PARAMETER_DATABASE_NAME}].[sys].[tables] AS [t]
JOIN [{@CUSTOM_PARAMETER_DATABASE_NAME}].[sys].[schemas] AS [s] ON [s].[schema_id] = [t].[schema_id]
JOIN [sys].[dm_db_index_usage_stats] AS [u] ON [u].[database_id] = DB_ID(N'{@CUSTOM_PARAMETER_DATABASE_NAME}') AND [u].[object_id] = [t].[object_id]
WHERE [t].[is_ms_shipped] = 0
GROUP BY [s].[name], [t].[name]
