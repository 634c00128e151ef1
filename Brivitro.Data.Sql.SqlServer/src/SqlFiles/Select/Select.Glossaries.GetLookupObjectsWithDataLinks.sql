-- One branch of the search for objects to link to the term @term_id, joined by UNION with the other branches in a
-- derived table: a plain SELECT of the same columns in the same order (mapping_id, term_id, object_id, object_type,
-- element_id, element_type, object_schema, object_name_with_title, element_name), typed NULLs, no ORDER BY.
-- mapping_id is the term's link when there is one; @mapped_only keeps the linked ones only.
-- This branch: lookups, matched by name or title.
SELECT gm.[mapping_id],
    @term_id AS [term_id],
    [current].[lookup_id] AS [object_id],
    CAST(N'LOOKUP' AS nvarchar(max)) AS [object_type],
    CAST(NULL AS int) AS [element_id],
    CAST(NULL AS nvarchar(max)) AS [element_type],
    CAST(NULL AS nvarchar(max)) AS [object_schema],
    [current].[name] + CASE WHEN ISNULL([current].[title], N'') = N'' THEN N'' ELSE N' (' + [current].[title] + N')' END AS [object_name_with_title],
    CAST(NULL AS nvarchar(max)) AS [element_name]
FROM [lookups] [current]
LEFT JOIN [glossary_mappings] gm ON gm.[term_id] = @term_id AND gm.[object_id] = [current].[lookup_id]
    AND gm.[object_type] = N'LOOKUP' AND gm.[element_id] IS NULL
WHERE (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (@mapped_only = 0 OR gm.[mapping_id] IS NOT NULL)
    {@CUSTOM_PARAMETER_LOOKUPS_FILTER}
