SELECT table_id AS id, database_id
FROM tables
WHERE database_id IN ({@CUSTOM_PARAMETER_database_IDs})
ORDER BY table_id;
