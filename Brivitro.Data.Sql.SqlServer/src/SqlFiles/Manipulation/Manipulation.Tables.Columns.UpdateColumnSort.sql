-- Saves a column's place in the order the user gives the table's columns.
UPDATE [columns]
SET [sort] = @sort,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @column_id;
