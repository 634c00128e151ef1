-- Sets the given fields of one report (the caller's list of quoted field names, each with its own value parameter).
UPDATE [reports]
SET {@CUSTOM_PARAMETER_UPDATE_FIELDS},
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [report_id] = @report_id;
