-- The id of a documentation's object by its schema, name and type; one not deleted first.
SELECT TOP (1) [reports].[report_id]
FROM [reports]
WHERE [reports].[database_id] = @database_id
    AND ISNULL([reports].[schema], '') = ISNULL(@schema, '')
    AND [reports].[name] = @name
    AND [reports].[object_type] = @object_type
ORDER BY CASE WHEN ISNULL([reports].[status], 'A') = 'D' THEN 1 ELSE 0 END, [reports].[report_id]
