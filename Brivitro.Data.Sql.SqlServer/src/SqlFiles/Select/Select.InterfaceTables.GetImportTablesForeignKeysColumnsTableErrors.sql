-- The rows of the database in import_tables_foreign_keys_columns that the checks found errors in: the table, the row id
-- and its errors (a JSON array of texts).
SELECT 'import_tables_foreign_keys_columns' AS [table_name], t.[import_tables_foreign_keys_column_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_tables_foreign_keys_column_id];
