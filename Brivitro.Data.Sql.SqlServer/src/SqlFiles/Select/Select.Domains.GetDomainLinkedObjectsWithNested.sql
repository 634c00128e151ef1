-- The objects linked to the domain @domain_id or to any of its areas, each once, flattened with their parent and
-- their documentation (the container); the same kinds of objects as the domain's own links.
-- Read through the entity mapping of linked objects (snake_case columns); no ORDER BY or statement end, since the
-- mapping may compose it.
SELECT l.[link_id],
    l.[object_id],
    COALESCE(COALESCE(t.[schema], p.[schema], r.[schema], ls.[default_schema]) + N'.', N'')
        + COALESCE(t.[name], p.[name], r.[name], lk.[name], gt.[title], ls.[name], doc.[name]) AS [object_path],
    COALESCE(t.[schema], p.[schema], r.[schema], ls.[default_schema]) AS [object_schema],
    COALESCE(t.[name], p.[name], r.[name], lk.[name], gt.[title], ls.[name], doc.[name]) AS [object_name],
    COALESCE(t.[title], p.[title], r.[title], lk.[title], gt.[title], ls.[title], doc.[title]) AS [object_title],
    l.[object_type],
    COALESCE(t.[subtype], p.[subtype], r.[subtype], tt.[code]) AS [object_subtype],
    COALESCE(t.[source], p.[source], r.[source], ls.[source]) AS [object_source],
    COALESCE(t.[status], p.[status], r.[status], ls.[status]) AS [object_status],
    COALESCE(t.[parent_id], p.[parent_id], r.[parent_id]) AS [parent_object_id],
    COALESCE(t.[parent_object_type], p.[parent_object_type], r.[parent_object_type]) AS [parent_object_type],
    CAST(NULL AS nvarchar(max)) AS [parent_object_subtype],
    CAST(NULL AS nvarchar(max)) AS [parent_object_source],
    d.[database_id] AS [container_id],
    d.[host] AS [container_host],
    d.[type] AS [container_type],
    d.[class] AS [container_class],
    d.[title] AS [container_title],
    d.[show_schema] AS [container_show_schema],
    d.[show_schema_override] AS [container_show_schema_override],
    d.[type] AS [source_database_type]
FROM (
    SELECT MIN(x.[link_id]) AS [link_id], x.[object_type], x.[object_id]
    FROM (
        SELECT dl.[domain_link_id] AS [link_id], dl.[object_type], dl.[object_id]
        FROM [domain_links] dl
        WHERE dl.[domain_id] = @domain_id
        UNION ALL
        SELECT al.[area_link_id], al.[object_type], al.[object_id]
        FROM [area_links] al
        INNER JOIN [areas] a ON a.[area_id] = al.[area_id]
        WHERE a.[domain_id] = @domain_id
    ) x
    GROUP BY x.[object_type], x.[object_id]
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
