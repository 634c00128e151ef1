-- The objects of one type in a documentation that the source no longer has: those the import marked deleted
-- within the caller's filter and, as the whole documentation is updated, every object outside it.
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
    AND (([procedures].[status] = 'D' {@CUSTOM_PARAMETER_AND_FILTER}) {@CUSTOM_PARAMETER_OR_NOT_FILTER})
ORDER BY [procedures].[schema], [procedures].[name]
