-- The id of a report column by its name in a documentation's report, the report given by its external id or else by
-- schema, name and type (@object_type NULL: any); one not deleted first.
SELECT TOP (1) [c].[column_id]
FROM [columns] [c]
    INNER JOIN [reports] [r] ON [c].[report_id] = [r].[report_id]
WHERE [r].[database_id] = @database_id
    AND [c].[name] = @column_name
    AND ((@object_external_id IS NOT NULL AND [r].[external_id] = @object_external_id)
        OR (@object_external_id IS NULL
            AND ISNULL([r].[schema], '') = ISNULL(@schema, '')
            AND [r].[name] = @table_name
            AND (@object_type IS NULL OR [r].[object_type] = @object_type)))
ORDER BY CASE WHEN ISNULL([c].[status], 'A') = 'D' THEN 1 ELSE 0 END, [c].[column_id]
