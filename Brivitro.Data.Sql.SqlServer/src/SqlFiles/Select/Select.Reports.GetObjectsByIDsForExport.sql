-- The objects to export whose ids the caller lists, with the host.
SELECT [r].[report_id] AS [id],
    [r].[database_id],
    [d].[host],
    [d].[name] AS [database_name],
    [d].[title] AS [database_title],
    [d].[type] AS [database_type],
    [r].[object_type],
    [r].[subtype],
    [r].[schema],
    [r].[name],
    [r].[title],
    [r].[external_id],
    [r].[description],
    [r].[definition],
    [r].[url],
    [r].[location],
    [r].[source],
    [r].[status],
    [r].[synchronization_date],
    [r].[dbms_creation_date],
    [r].[dbms_last_modification_date]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [reports] [r]
    INNER JOIN [databases] [d] ON [r].[database_id] = [d].[database_id]
WHERE [r].[report_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY [r].[schema], [r].[name]
