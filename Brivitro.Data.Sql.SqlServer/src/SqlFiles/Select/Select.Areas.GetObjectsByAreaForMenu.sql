-- The objects linked to the area @area_id.
SELECT al.[object_id], al.[object_type]
FROM [area_links] al
WHERE al.[area_id] = @area_id;
