-- Saves the user's choice whether a documentation shows its objects' schemas (NULL leaves it to the computed flag).
UPDATE [databases]
SET [show_schema_override] = @flag_value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [database_id] = @database_id;
