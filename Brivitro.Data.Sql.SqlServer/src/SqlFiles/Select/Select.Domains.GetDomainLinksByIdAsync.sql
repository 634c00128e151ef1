-- The objects linked to the domain @domain_id, each with its link and its documentation: tables, procedures and
-- reports of every kind, lookups, glossary terms, linked sources and documentations (a link to a DATABASE names a
-- documentation of one of the given classes). Links to objects that are gone are left out.
SELECT d.[database_id] AS [object_documentation_id],
    d.[class] AS [object_documentation_class],
    l.[link_id] AS [object_link_id],
    l.[object_id],
    l.[object_type],
    l.[object_type] AS [object_type_enum],
    COALESCE(t.[name], p.[name], r.[name], lk.[name], gt.[title], ls.[name], doc.[name]) AS [object_name],
    COALESCE(t.[schema], p.[schema], r.[schema], ls.[default_schema]) AS [object_schema],
    COALESCE(t.[title], p.[title], r.[title], lk.[title], gt.[title], ls.[title], doc.[title]) AS [object_title],
    COALESCE(t.[subtype], p.[subtype], r.[subtype]) AS [object_subtype],
    d.[title] AS [object_documentation_title],
    d.[type] AS [object_documentation_type],
    d.[show_schema] AS [object_documentation_show_schema],
    d.[show_schema_override] AS [object_documentation_show_schema_override],
    tt.[code] AS [term_type_code]
FROM (
    SELECT dl.[domain_link_id] AS [link_id], dl.[object_type], dl.[object_id]
    FROM [domain_links] dl
    WHERE dl.[domain_id] = @domain_id
) l
LEFT JOIN [tables] t ON t.[table_id] = l.[object_id] AND t.[object_type] = l.[object_type]
LEFT JOIN [procedures] p ON p.[procedure_id] = l.[object_id] AND p.[object_type] = l.[object_type]
LEFT JOIN [reports] r ON r.[report_id] = l.[object_id] AND r.[object_type] = l.[object_type]
LEFT JOIN [lookups] lk ON lk.[lookup_id] = l.[object_id] AND l.[object_type] = N'LOOKUP'
LEFT JOIN [glossary_terms] gt ON gt.[term_id] = l.[object_id] AND l.[object_type] IN (N'TERM', N'GLOSSARY_TERMS')
LEFT JOIN [glossary_term_types] tt ON tt.[term_type_id] = gt.[type_id]
LEFT JOIN [linked_sources] ls ON ls.[linked_source_id] = l.[object_id] AND l.[object_type] = N'LINKED_SOURCE'
LEFT JOIN [databases] doc ON doc.[database_id] = l.[object_id] AND l.[object_type] = N'DATABASE'
    AND ISNULL(doc.[class], N'DATABASE') IN ({@CUSTOM_PARAMETER_DATABASES_CLASSES})
INNER JOIN [databases] d ON d.[database_id] = COALESCE(t.[database_id], p.[database_id], r.[database_id], lk.[database_id],
    gt.[database_id], ls.[database_id], doc.[database_id])
ORDER BY d.[title], COALESCE(t.[schema], p.[schema], r.[schema], ls.[default_schema]),
    COALESCE(t.[name], p.[name], r.[name], lk.[name], gt.[title], ls.[name], doc.[name]);
