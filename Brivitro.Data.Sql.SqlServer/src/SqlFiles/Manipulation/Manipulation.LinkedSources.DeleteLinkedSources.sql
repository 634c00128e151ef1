-- Deletes the given linked sources with their links to domains and areas; the objects and processes that read from
-- them keep no link to them.
UPDATE [tables] SET [linked_source_id] = NULL WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_IDS});
UPDATE [procedures] SET [linked_source_id] = NULL WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_IDS});
UPDATE [data_processes] SET [linked_source_id] = NULL WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [area_links] WHERE [object_type] = 'LINKED_SOURCE' AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [domain_links] WHERE [object_type] = 'LINKED_SOURCE' AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [linked_sources] WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_IDS});
