-- Saves the kinds of objects that a documentation filters in schemas added to the source later.
UPDATE [databases]
SET [future_schema_filter_types] = @future_schema_filter_types,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
