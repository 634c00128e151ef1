-- The areas that the object @object_id of @object_type is linked to, with the link.
SELECT al.[area_link_id],
    al.[area_id],
    a.[domain_id],
    a.[title],
    d.[type] + N'_AREA' AS [type],
    al.[is_important]
FROM [area_links] al
INNER JOIN [areas] a ON a.[area_id] = al.[area_id]
INNER JOIN [domains] d ON d.[domain_id] = a.[domain_id]
WHERE al.[object_id] = @object_id
    AND al.[object_type] = @object_type
ORDER BY a.[title];
