-- Removes stored custom field values: of the field @custom_field_id, of the object @object_id of @object_type, or
-- both (a filter left null takes any).
DELETE FROM [custom_fields_values]
WHERE (@custom_field_id IS NULL OR [custom_field_id] = @custom_field_id)
    AND (@object_type IS NULL OR [object_type] = @object_type)
    AND (@object_id IS NULL OR [object_id] = @object_id);
