-- The objects that can be linked to a domain or an area whose names match the search words (the filters, one for each
-- kind of object, every word has to match): tables, procedures and reports of the given types, lookups, documentations
-- and linked sources, each with its documentation. The caller leaves out those already linked.
SELECT {@CUSTOM_PARAMETER_TOP_RESULTS} [results].*
FROM (
    SELECT d.[database_id] AS [object_documentation_id], d.[class] AS [object_documentation_class],
        CAST(NULL AS int) AS [object_link_id], [current].[table_id] AS [object_id], [current].[object_type],
        [current].[object_type] AS [object_type_enum], [current].[name] AS [object_name], [current].[schema] AS [object_schema],
        [current].[title] AS [object_title], [current].[subtype] AS [object_subtype], d.[title] AS [object_documentation_title],
        d.[type] AS [object_documentation_type], d.[show_schema] AS [object_documentation_show_schema],
        d.[show_schema_override] AS [object_documentation_show_schema_override], CAST(NULL AS nvarchar(max)) AS [term_type_code]
    FROM [tables] [current]
    INNER JOIN [databases] d ON d.[database_id] = [current].[database_id]
    WHERE ISNULL([current].[status], N'A') <> N'D'
        AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_OBJECT_FILTER}
    UNION ALL
    SELECT d.[database_id], d.[class], CAST(NULL AS int), [current].[procedure_id], [current].[object_type], [current].[object_type],
        [current].[name], [current].[schema], [current].[title], [current].[subtype], d.[title], d.[type], d.[show_schema],
        d.[show_schema_override], CAST(NULL AS nvarchar(max))
    FROM [procedures] [current]
    INNER JOIN [databases] d ON d.[database_id] = [current].[database_id]
    WHERE ISNULL([current].[status], N'A') <> N'D'
        AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_OBJECT_FILTER}
    UNION ALL
    SELECT d.[database_id], d.[class], CAST(NULL AS int), [current].[report_id], [current].[object_type], [current].[object_type],
        [current].[name], [current].[schema], [current].[title], [current].[subtype], d.[title], d.[type], d.[show_schema],
        d.[show_schema_override], CAST(NULL AS nvarchar(max))
    FROM [reports] [current]
    INNER JOIN [databases] d ON d.[database_id] = [current].[database_id]
    WHERE ISNULL([current].[status], N'A') <> N'D'
        AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_OBJECT_FILTER}
    UNION ALL
    SELECT d.[database_id], d.[class], CAST(NULL AS int), [current].[lookup_id], N'LOOKUP', N'LOOKUP',
        [current].[name], CAST(NULL AS nvarchar(max)), [current].[title], CAST(NULL AS nvarchar(max)), d.[title], d.[type],
        d.[show_schema], d.[show_schema_override], CAST(NULL AS nvarchar(max))
    FROM [lookups] [current]
    INNER JOIN [databases] d ON d.[database_id] = [current].[database_id]
    WHERE N'LOOKUP' IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_LOOKUP_FILTER}
    UNION ALL
    SELECT [current].[database_id], [current].[class], CAST(NULL AS int), [current].[database_id], N'DATABASE', N'DATABASE',
        [current].[name], CAST(NULL AS nvarchar(max)), [current].[title], CAST(NULL AS nvarchar(max)), [current].[title],
        [current].[type], [current].[show_schema], [current].[show_schema_override], CAST(NULL AS nvarchar(max))
    FROM [databases] [current]
    WHERE N'DATABASE' IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_DOCUMENTATION_FILTER}
    UNION ALL
    SELECT d.[database_id], d.[class], CAST(NULL AS int), [current].[linked_source_id], N'LINKED_SOURCE', N'LINKED_SOURCE',
        [current].[name], [current].[default_schema], [current].[title], CAST(NULL AS nvarchar(max)), d.[title], d.[type],
        d.[show_schema], d.[show_schema_override], CAST(NULL AS nvarchar(max))
    FROM [linked_sources] [current]
    INNER JOIN [databases] d ON d.[database_id] = [current].[database_id]
    WHERE N'LINKED_SOURCE' IN ({@CUSTOM_PARAMETER_TYPES})
        AND {@CUSTOM_PARAMETER_LINKED_SOURCE_FILTER}
) AS [results]
ORDER BY [results].[object_documentation_title], [results].[object_schema], [results].[object_name];
