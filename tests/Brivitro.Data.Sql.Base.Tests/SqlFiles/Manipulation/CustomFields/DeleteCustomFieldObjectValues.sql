DELETE FROM custom_fields_values
WHERE (@custom_field_id IS NULL OR custom_field_id = @custom_field_id)
  AND (@object_type IS NULL OR object_type = @object_type)
  AND (@object_id IS NULL OR object_id = @object_id);
