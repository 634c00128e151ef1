SELECT 1 AS profile_exists
FROM column_profile
WHERE column_id = @column_id;
