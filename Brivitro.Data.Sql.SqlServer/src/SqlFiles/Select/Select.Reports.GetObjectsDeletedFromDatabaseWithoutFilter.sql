-- The objects of one type in a documentation that the import marked deleted, within the caller's filter (given with
-- its AND).
SELECT [reports].[report_id] AS [id],
    [reports].[database_id],
    [reports].[object_type],
    [reports].[subtype],
    [reports].[schema],
    [reports].[name],
    [reports].[title],
    [reports].[external_id],
    [reports].[status],
    [reports].[synchronization_date]
FROM [reports]
WHERE [reports].[database_id] = @database_id
    AND [reports].[object_type] = @object_type
    AND [reports].[status] = 'D'
    {@CUSTOM_PARAMETER_FILTER}
ORDER BY [reports].[schema], [reports].[name]
