-- The objects to export whose ids the caller lists, with the host.
SELECT [p].[procedure_id] AS [id],
    [p].[database_id],
    [d].[host],
    [d].[name] AS [database_name],
    [d].[title] AS [database_title],
    [d].[type] AS [database_type],
    [p].[object_type],
    [p].[subtype],
    [p].[schema],
    [p].[name],
    [p].[title],
    [p].[external_id],
    [p].[description],
    [p].[definition],
    [p].[source],
    [p].[status],
    [p].[synchronization_date],
    [p].[dbms_creation_date],
    [p].[dbms_last_modification_date]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [procedures] [p]
    INNER JOIN [databases] [d] ON [p].[database_id] = [d].[database_id]
WHERE [p].[procedure_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY [p].[schema], [p].[name]
