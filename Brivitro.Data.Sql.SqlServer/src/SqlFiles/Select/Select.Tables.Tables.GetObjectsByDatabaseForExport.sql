-- The objects (not deleted) of a documentation to export, of one type or (@type NULL) of all, with the host.
SELECT [t].[table_id] AS [id],
    [t].[database_id],
    [d].[host],
    [d].[name] AS [database_name],
    [d].[title] AS [database_title],
    [d].[type] AS [database_type],
    [t].[object_type],
    [t].[subtype],
    [t].[schema],
    [t].[name],
    [t].[title],
    [t].[external_id],
    [t].[description],
    [t].[definition],
    [t].[source],
    [t].[status],
    [t].[synchronization_date],
    [t].[dbms_creation_date],
    [t].[dbms_last_modification_date]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [tables] [t]
    INNER JOIN [databases] [d] ON [t].[database_id] = [d].[database_id]
WHERE [t].[database_id] = @database_id
    AND (@type IS NULL OR [t].[object_type] = @type)
    AND ISNULL([t].[status], 'A') <> 'D'
ORDER BY [t].[schema], [t].[name]
