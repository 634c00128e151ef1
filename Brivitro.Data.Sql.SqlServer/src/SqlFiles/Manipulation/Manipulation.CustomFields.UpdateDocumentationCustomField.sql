-- Saves the settings @documentation_custom_field_id of a custom field for a documentation.
UPDATE [documentation_custom_fields]
SET [extended_property] = @extended_property,
    [update_values] = ISNULL(@update_values, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [documentation_custom_field_id] = @documentation_custom_field_id;
