-- Removes the settings @documentation_custom_field_id of a custom field for a documentation.
DELETE FROM [documentation_custom_fields]
WHERE [documentation_custom_field_id] = @documentation_custom_field_id;
