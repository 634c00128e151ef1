-- The areas that the object @object_id of @object_type is linked to, without their descriptions, with their custom
-- fields.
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
WHERE EXISTS (SELECT 1 FROM [area_links] al
    WHERE al.[area_id] = a.[area_id] AND al.[object_id] = @object_id AND al.[object_type] = @object_type)
ORDER BY a.[title];
