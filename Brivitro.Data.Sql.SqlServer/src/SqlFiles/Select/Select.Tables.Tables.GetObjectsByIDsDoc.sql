-- The objects for a document whose ids the caller lists.
SELECT [t].[table_id] AS [id],
    [t].[database_id],
    [d].[title] AS [database_title],
    [t].[object_type],
    [t].[subtype],
    [t].[schema],
    [t].[name],
    [t].[title],
    [t].[description],
    [t].[definition],
    [t].[status],
    [t].[dbms_creation_date],
    [t].[dbms_last_modification_date]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [tables] [t]
    INNER JOIN [databases] [d] ON [t].[database_id] = [d].[database_id]
WHERE [t].[table_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY [t].[schema], [t].[name]
