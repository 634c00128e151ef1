-- Deletes a column from the keys it belongs to.
DELETE FROM [unique_constraints_columns]
WHERE [column_id] = @column_id;
