-- Links the given columns to the lookup @lookup_id.
UPDATE [columns]
SET [lookup_id] = @lookup_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
