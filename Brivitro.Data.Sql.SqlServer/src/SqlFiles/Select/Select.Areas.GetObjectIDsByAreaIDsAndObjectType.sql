-- The ids of the objects of @object_type linked to any of the given areas, each once.
SELECT DISTINCT al.[object_id]
FROM [area_links] al
WHERE al.[area_id] IN ({@CUSTOM_PARAMETER_IDS})
    AND al.[object_type] = @object_type;
