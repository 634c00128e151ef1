-- The objects (not deleted) of a documentation for its document, of one type or (@type NULL) of all.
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
WHERE [p].[database_id] = @database_id
    AND (@type IS NULL OR [p].[object_type] = @type)
    AND ISNULL([p].[status], 'A') <> 'D'
ORDER BY [p].[schema], [p].[name]
