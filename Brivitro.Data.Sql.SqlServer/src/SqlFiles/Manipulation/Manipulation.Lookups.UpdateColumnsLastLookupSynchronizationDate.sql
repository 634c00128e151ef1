-- Records when the given columns' values were last read into their lookup.
UPDATE [columns]
SET [last_lookup_synchronization_date] = @last_lookup_synchronization_date,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
