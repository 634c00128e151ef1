-- The objects (not deleted) of a documentation for its document, of one type or (@type NULL) of all.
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
WHERE [t].[database_id] = @database_id
    AND (@type IS NULL OR [t].[object_type] = @type)
    AND ISNULL([t].[status], 'A') <> 'D'
ORDER BY [t].[schema], [t].[name]
