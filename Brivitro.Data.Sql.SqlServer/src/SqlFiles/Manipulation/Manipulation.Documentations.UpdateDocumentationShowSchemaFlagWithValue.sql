-- Saves whether a documentation shows its objects' schemas (the caller sets it when the objects have more than one).
UPDATE [databases]
SET [show_schema] = @flag_value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
