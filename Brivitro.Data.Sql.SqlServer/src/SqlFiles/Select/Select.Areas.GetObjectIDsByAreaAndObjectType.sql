-- The ids of the objects of @object_type linked to the area @area_id.
SELECT al.[object_id]
FROM [area_links] al
WHERE al.[area_id] = @area_id
    AND al.[object_type] = @object_type;
