-- The objects of one type in a documentation that the import marked deleted, within the caller's filter
-- (given with its AND).
SELECT [procedures].[procedure_id] AS [id],
    [procedures].[database_id],
    [procedures].[object_type],
    [procedures].[subtype],
    [procedures].[schema],
    [procedures].[name],
    [procedures].[title],
    [procedures].[external_id],
    [procedures].[status],
    [procedures].[synchronization_date]
FROM [procedures]
WHERE [procedures].[database_id] = @database_id
    AND [procedures].[object_type] = @object_type
    AND [procedures].[status] = 'D'
    {@CUSTOM_PARAMETER_FILTER}
ORDER BY [procedures].[schema], [procedures].[name]
