-- Deletes the custom field @custom_field_id.
DELETE FROM [custom_fields]
WHERE [custom_field_id] = @custom_field_id;
