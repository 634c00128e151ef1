-- Sets the given fields of one table (the caller's list of field names, each with its own value parameter).
UPDATE [tables]
SET {@CUSTOM_PARAMETER_UPDATE_FIELDS},
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @table_id;
