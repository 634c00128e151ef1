-- Adds the settings of the custom field @custom_field_id for the documentation @database_id.
INSERT INTO [documentation_custom_fields] ([custom_field_id], [database_id], [extended_property], [update_values], [created_by], [modified_by])
VALUES (@custom_field_id, @database_id, @extended_property, ISNULL(@update_values, 0), @created_by, @modified_by);
