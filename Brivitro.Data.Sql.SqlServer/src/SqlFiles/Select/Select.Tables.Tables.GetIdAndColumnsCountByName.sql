-- A documentation's objects of one type by schema and name, each with the number of its columns (not deleted).
SELECT [tables].[table_id] AS [id],
    (SELECT COUNT(*)
     FROM [columns]
     WHERE [columns].[table_id] = [tables].[table_id]
         AND ISNULL([columns].[status], 'A') <> 'D') AS [columns_count]
FROM [tables]
WHERE [tables].[database_id] = @database_id
    AND ISNULL([tables].[schema], '') = ISNULL(@schema, '')
    AND [tables].[name] = @name
    AND [tables].[object_type] = @object_type
ORDER BY CASE WHEN ISNULL([tables].[status], 'A') = 'D' THEN 1 ELSE 0 END, [tables].[table_id]
