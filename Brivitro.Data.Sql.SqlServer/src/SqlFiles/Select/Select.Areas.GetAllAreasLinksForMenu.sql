-- The links of the area @area_id to its objects (of every area when it is null).
SELECT al.[area_id] AS [parent_id],
    N'AREA' AS [parent_object_type],
    al.[object_id] AS [linked_object_id],
    al.[object_type] AS [linked_object_type],
    al.[is_important]
FROM [area_links] al
WHERE @area_id IS NULL OR al.[area_id] = @area_id;
