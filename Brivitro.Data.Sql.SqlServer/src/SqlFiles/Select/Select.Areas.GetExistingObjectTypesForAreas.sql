-- The types of the objects linked to the given areas, each once.
SELECT DISTINCT al.[object_type]
FROM [area_links] al
WHERE al.[area_id] IN ({@CUSTOM_PARAMETER_IDS});
