-- Moves the given procedures to another documentation.
UPDATE [procedures]
SET [database_id] = @target_database_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [procedure_id] IN ({@CUSTOM_PARAMETER_procedures_IDs});
