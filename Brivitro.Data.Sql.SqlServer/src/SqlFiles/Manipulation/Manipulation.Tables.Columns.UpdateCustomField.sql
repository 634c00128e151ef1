-- Saves the custom fields chosen for a column in a classification (the caller's list of field = value, without a
-- leading comma).
UPDATE [columns]
SET {@CUSTOM_PARAMETER_CUSTOM_FIELDS},
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @column_id;
