-- Clears the custom field's column (named by the caller) in the table named by the caller.
UPDATE {@CUSTOM_PARAMETER_TABLE_NAME}
SET [{@CUSTOM_PARAMETER_FIELD_NAME}] = NULL,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [{@CUSTOM_PARAMETER_FIELD_NAME}] IS NOT NULL;
