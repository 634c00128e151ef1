-- One branch of the search for objects to link to the term @term_id, joined by UNION with the other branches in a
-- derived table: a plain SELECT of the same columns in the same order (mapping_id, term_id, object_id, object_type,
-- element_id, element_type, object_schema, object_name_with_title, element_name), typed NULLs, no ORDER BY.
-- mapping_id is the term's link when there is one; @mapped_only keeps the linked ones only.
-- This branch: the columns of the objects of the given types in the tables table, matched by schema.object.column or
-- by the column's title; the object is the column's table, the element the column.
SELECT gm.[mapping_id],
    @term_id AS [term_id],
    [current_parent].[table_id] AS [object_id],
    [current_parent].[object_type],
    [current].[column_id] AS [element_id],
    CAST(N'COLUMN' AS nvarchar(max)) AS [element_type],
    [current_parent].[schema] AS [object_schema],
    [current_parent].[name] + CASE WHEN ISNULL([current_parent].[title], N'') = N'' THEN N'' ELSE N' (' + [current_parent].[title] + N')' END AS [object_name_with_title],
    [current].[name] + CASE WHEN ISNULL([current].[title], N'') = N'' THEN N'' ELSE N' (' + [current].[title] + N')' END AS [element_name]
FROM [columns] [current]
INNER JOIN [tables] [current_parent] ON [current_parent].[table_id] = [current].[table_id]
LEFT JOIN [glossary_mappings] gm ON gm.[term_id] = @term_id AND gm.[object_id] = [current_parent].[table_id]
    AND gm.[object_type] = [current_parent].[object_type] AND gm.[element_id] = [current].[column_id] AND gm.[element_type] = N'COLUMN'
WHERE ISNULL([current].[status], N'A') <> N'D'
    AND ISNULL([current_parent].[status], N'A') <> N'D'
    AND [current_parent].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current_parent].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (@mapped_only = 0 OR gm.[mapping_id] IS NOT NULL)
    {@CUSTOM_PARAMETER_TABLES_COLUMNS_FILTER}
