-- Sets one field (named by the caller) to the same value in each of the given tables.
UPDATE [tables]
SET {@CUSTOM_PARAMETER_FIELD_NAME} = @value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] IN ({@CUSTOM_PARAMETER_IDS});
