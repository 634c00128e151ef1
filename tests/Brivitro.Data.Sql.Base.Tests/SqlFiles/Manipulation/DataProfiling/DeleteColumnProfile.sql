DELETE FROM column_profile
WHERE column_id = @column_id;
