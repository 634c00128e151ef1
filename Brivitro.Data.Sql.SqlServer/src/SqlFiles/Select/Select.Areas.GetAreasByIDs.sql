-- The areas of the given ids, with their descriptions and custom fields.
SELECT a.[area_id] AS [id],
    a.[area_id],
    a.[domain_id],
    a.[title],
    d.[type] + N'_AREA' AS [type],
    d.[type] + N'_AREA' AS [database_class],
    a.[description],
    a.[description_plain],
    a.[description_search],
    a.[erd_show_types],
    a.[erd_show_nullable],
    a.[erd_link_style],
    a.[parent_area_id],
    a.[workflow_status_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [areas] a
INNER JOIN [domains] d ON d.[domain_id] = a.[domain_id]
WHERE a.[area_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY a.[title];
