-- Moves the given linked sources to another documentation.
UPDATE [linked_sources]
SET [database_id] = @target_database_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_LINKED_SOURCES_IDS});
