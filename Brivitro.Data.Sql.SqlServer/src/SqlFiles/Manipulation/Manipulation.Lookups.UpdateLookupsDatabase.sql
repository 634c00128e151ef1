-- Moves the given lookups to the documentation @target_database_id.
UPDATE [lookups]
SET [database_id] = @target_database_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [lookup_id] IN ({@CUSTOM_PARAMETER_LOOKUPS_IDS});
