-- The values given to the custom field @custom_field_id, each once.
SELECT DISTINCT v.[value]
FROM [custom_fields_values] v
WHERE v.[custom_field_id] = @custom_field_id
    AND v.[value] IS NOT NULL
ORDER BY v.[value];
