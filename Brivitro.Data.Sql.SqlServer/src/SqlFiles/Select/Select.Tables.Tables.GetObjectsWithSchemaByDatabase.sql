-- The objects (not deleted) of a documentation with their schemas, of one type or (@type NULL) of all; the schema
-- leads the order where the documentation shows it, or where @context_show_schema says so.
SELECT [tables].[table_id] AS [id],
    [tables].[database_id],
    [tables].[schema],
    [tables].[name],
    [tables].[title],
    [tables].[external_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[stats_where_filter]
FROM [tables]
    INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]
WHERE [tables].[database_id] = @database_id
    AND (@type IS NULL OR [tables].[object_type] = @type)
    AND ISNULL([tables].[status], 'A') <> 'D'
ORDER BY CASE
        WHEN ISNULL(@context_show_schema, COALESCE([databases].[show_schema_override], [databases].[show_schema], 0)) = 1
        THEN [tables].[schema]
        ELSE NULL
    END,
    [tables].[name]
