-- Moves the given tables to another documentation.
UPDATE [tables]
SET [database_id] = @target_database_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] IN ({@CUSTOM_PARAMETER_tables_IDs});
