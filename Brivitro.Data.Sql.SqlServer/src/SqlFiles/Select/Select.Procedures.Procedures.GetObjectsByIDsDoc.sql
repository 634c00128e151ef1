-- The objects for a document whose ids the caller lists.
SELECT [p].[procedure_id] AS [id],
    [p].[database_id],
    [d].[title] AS [database_title],
    [p].[object_type],
    [p].[subtype],
    [p].[schema],
    [p].[name],
    [p].[title],
    [p].[description],
    [p].[definition],
    [p].[status],
    [p].[dbms_creation_date],
    [p].[dbms_last_modification_date]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [procedures] [p]
    INNER JOIN [databases] [d] ON [p].[database_id] = [d].[database_id]
WHERE [p].[procedure_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY [p].[schema], [p].[name]
