-- Moves the given reports to another documentation.
UPDATE [reports]
SET [database_id] = @target_database_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [report_id] IN ({@CUSTOM_PARAMETER_reports_IDs});
