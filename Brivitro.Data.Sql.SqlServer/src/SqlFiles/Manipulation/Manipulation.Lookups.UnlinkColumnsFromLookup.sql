-- Unlinks the given columns from their lookups, with the counts of the lookups' values in them.
DELETE FROM [lookups_values_count] WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
UPDATE [columns]
SET [lookup_id] = NULL,
    [last_lookup_synchronization_date] = NULL,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
