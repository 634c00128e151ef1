-- One branch of the search for objects to link to the term @term_id, joined by UNION with the other branches in a
-- derived table: a plain SELECT of the same columns in the same order (mapping_id, term_id, object_id, object_type,
-- element_id, element_type, object_schema, object_name_with_title, element_name), typed NULLs, no ORDER BY.
-- mapping_id is the term's link when there is one; @mapped_only keeps the linked ones only.
-- This branch: reports, dashboards and other objects of the reports table of the given types, matched by schema.name
-- or title (the same condition as for tables).
SELECT gm.[mapping_id],
    @term_id AS [term_id],
    [current].[report_id] AS [object_id],
    [current].[object_type],
    CAST(NULL AS int) AS [element_id],
    CAST(NULL AS nvarchar(max)) AS [element_type],
    [current].[schema] AS [object_schema],
    [current].[name] + CASE WHEN ISNULL([current].[title], N'') = N'' THEN N'' ELSE N' (' + [current].[title] + N')' END AS [object_name_with_title],
    CAST(NULL AS nvarchar(max)) AS [element_name]
FROM [reports] [current]
LEFT JOIN [glossary_mappings] gm ON gm.[term_id] = @term_id AND gm.[object_id] = [current].[report_id]
    AND gm.[object_type] = [current].[object_type] AND gm.[element_id] IS NULL
WHERE ISNULL([current].[status], N'A') <> N'D'
    AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (@mapped_only = 0 OR gm.[mapping_id] IS NOT NULL)
    {@CUSTOM_PARAMETER_TABLES_FILTER}
