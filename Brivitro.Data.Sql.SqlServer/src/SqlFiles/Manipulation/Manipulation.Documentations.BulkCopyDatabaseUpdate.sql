-- Sets one field (named by the caller) to the same value in each of the given documentations.
UPDATE [databases]
SET {@CUSTOM_PARAMETER_FIELD_NAME} = @value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] IN ({@CUSTOM_PARAMETER_IDS});
