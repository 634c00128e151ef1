-- The objects of one type in a documentation that the source no longer has: those the import marked deleted
-- within the caller's filter and, as the whole documentation is updated, every object outside it.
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
    AND (([tables].[status] = 'D' {@CUSTOM_PARAMETER_AND_FILTER}) {@CUSTOM_PARAMETER_OR_NOT_FILTER})
ORDER BY [tables].[schema], [tables].[name]
