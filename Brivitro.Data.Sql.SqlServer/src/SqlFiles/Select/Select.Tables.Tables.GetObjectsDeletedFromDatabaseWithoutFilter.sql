-- The objects of one type in a documentation that the import marked deleted, within the caller's filter
-- (given with its AND).
SELECT [tables].[table_id] AS [id],
    [tables].[database_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema],
    [tables].[name],
    [tables].[title],
    [tables].[external_id],
    [tables].[status],
    [tables].[synchronization_date]
FROM [tables]
WHERE [tables].[database_id] = @database_id
    AND [tables].[object_type] = @object_type
    AND [tables].[status] = 'D'
    {@CUSTOM_PARAMETER_FILTER}
ORDER BY [tables].[schema], [tables].[name]
