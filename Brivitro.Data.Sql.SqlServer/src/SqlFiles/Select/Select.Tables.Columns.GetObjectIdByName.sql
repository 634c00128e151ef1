-- The id of a column by its name in an object of a documentation, the object given by its external id or else by
-- schema, name and type (@object_type NULL: any); one not deleted first.
SELECT TOP (1) [c].[column_id]
FROM [columns] [c]
    INNER JOIN [tables] [t] ON [c].[table_id] = [t].[table_id]
WHERE [t].[database_id] = @database_id
    AND [c].[name] = @column_name
    AND ((@object_external_id IS NOT NULL AND [t].[external_id] = @object_external_id)
        OR (@object_external_id IS NULL
            AND ISNULL([t].[schema], '') = ISNULL(@schema, '')
            AND [t].[name] = @name
            AND (@object_type IS NULL OR [t].[object_type] = @object_type)))
ORDER BY CASE WHEN ISNULL([c].[status], 'A') = 'D' THEN 1 ELSE 0 END,
    CASE WHEN ISNULL([t].[status], 'A') = 'D' THEN 1 ELSE 0 END,
    [c].[column_id]
