-- Deletes the given lookups (@object_type is LOOKUP): their values with their counts and custom field values, the
-- links of columns, terms, domains and areas to them, then the lookups.
DELETE lvc FROM [lookups_values_count] lvc INNER JOIN [lookups_values] lv ON lv.[value_id] = lvc.[value_id]
WHERE lv.[lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE v FROM [custom_fields_values] v INNER JOIN [lookups_values] lv ON lv.[value_id] = v.[object_id]
WHERE v.[object_type] = N'LOOKUP_VALUE' AND lv.[lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [lookups_values] WHERE [lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [custom_fields_values] WHERE [object_type] = @object_type AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
UPDATE [columns] SET [lookup_id] = NULL, [last_lookup_synchronization_date] = NULL WHERE [lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [glossary_mappings] WHERE [object_type] = @object_type AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [domain_links] WHERE [object_type] = @object_type AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [area_links] WHERE [object_type] = @object_type AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [lookups] WHERE [lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
