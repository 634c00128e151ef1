-- The links of the given areas to their objects, to be copied with the areas.
SELECT al.[area_id] AS [parent_id],
    N'AREA' AS [parent_object_type],
    al.[object_id] AS [linked_object_id],
    al.[object_type] AS [linked_object_type],
    al.[is_important]
FROM [area_links] al
WHERE al.[area_id] IN ({@CUSTOM_PARAMETER_AREAS_IDS});
