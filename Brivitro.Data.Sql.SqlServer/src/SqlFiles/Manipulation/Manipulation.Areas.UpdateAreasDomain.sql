-- Moves the given areas to the domain @domain_id.
UPDATE [areas]
SET [domain_id] = @domain_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [area_id] IN ({@CUSTOM_PARAMETER_IDS});
