-- Stores a batch of custom field values; the caller gives the rows as SELECTs of the field id, the object type, the
-- object id and the value, joined with UNION ALL.
INSERT INTO [custom_fields_values] ([custom_field_id], [object_type], [object_id], [value])
{@CUSTOM_PARAMETER_ROWS};
