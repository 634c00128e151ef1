-- Whether the documentation holds another object (not @table_id) of this schema, name and type.
SELECT CAST(CASE WHEN EXISTS (
        SELECT 1
        FROM [tables]
        WHERE [tables].[database_id] = @database_id
            AND ISNULL([tables].[schema], '') = ISNULL(@schema, '')
            AND [tables].[name] = @name
            AND [tables].[object_type] = @object_type
            AND [tables].[table_id] <> @table_id)
    THEN 1 ELSE 0 END AS bit) AS [table_exists]
