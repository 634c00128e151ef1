-- Every area without its description, with its custom fields; an area's class is its domain's type followed by
-- _AREA.
SELECT a.[area_id] AS [id],
    a.[domain_id],
    a.[title],
    d.[type] + N'_AREA' AS [type],
    a.[erd_show_types],
    a.[erd_show_nullable],
    a.[erd_link_style],
    a.[parent_area_id],
    a.[workflow_status_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [areas] a
INNER JOIN [domains] d ON d.[domain_id] = a.[domain_id]
ORDER BY a.[title];
