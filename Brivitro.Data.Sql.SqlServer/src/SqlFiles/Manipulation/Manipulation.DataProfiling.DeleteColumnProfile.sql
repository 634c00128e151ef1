-- Removes the distribution kept for a column's values.
DELETE FROM [column_profile] WHERE [column_id] = @column_id;
