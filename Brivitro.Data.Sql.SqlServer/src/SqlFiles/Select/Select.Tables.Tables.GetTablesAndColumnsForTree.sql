-- The objects (not deleted) of a documentation with their columns (not deleted), one row a column (an object
-- without columns has one row without a column), in the order of the tree.
SELECT [tables].[table_id],
    [tables].[database_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema] AS [table_schema],
    [tables].[name] AS [table_name],
    [tables].[title] AS [table_title],
    [columns].[column_id],
    [columns].[parent_id] AS [column_parent_id],
    [columns].[name] AS [column_name],
    [columns].[title] AS [column_title],
    [columns].[path] AS [column_path],
    [columns].[level] AS [column_level],
    [columns].[datatype] AS [column_datatype],
    [columns].[ordinal_position] AS [column_ordinal_position]
FROM [tables]
    LEFT JOIN [columns] ON [columns].[table_id] = [tables].[table_id]
        AND ISNULL([columns].[status], 'A') <> 'D'
WHERE [tables].[database_id] = @database_id
    AND ISNULL([tables].[status], 'A') <> 'D'
ORDER BY [tables].[schema], [tables].[name], [tables].[table_id], [columns].[sort], [columns].[ordinal_position]
