-- Stores one value of the custom field @custom_field_id for the object @object_id of @object_type.
INSERT INTO [custom_fields_values] ([custom_field_id], [object_type], [object_id], [value])
VALUES (@custom_field_id, @object_type, @object_id, @value);
