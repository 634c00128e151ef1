-- Removes the settings of the custom field @custom_field_id for every documentation.
DELETE FROM [documentation_custom_fields]
WHERE [custom_field_id] = @custom_field_id;
