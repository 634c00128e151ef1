-- Sets the given fields of one procedure (the caller's list of field names, each with its own value parameter).
UPDATE [procedures]
SET {@CUSTOM_PARAMETER_UPDATE_FIELDS},
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [procedure_id] = @procedure_id;
