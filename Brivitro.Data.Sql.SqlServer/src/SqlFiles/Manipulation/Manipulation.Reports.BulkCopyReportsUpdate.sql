-- Sets one field (named by the caller, quoted) to the same value in each of the given reports.
UPDATE [reports]
SET {@CUSTOM_PARAMETER_FIELD_NAME} = @value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [report_id] IN ({@CUSTOM_PARAMETER_IDS});
