-- Checks the key columns of the database in import_tables_keys_columns: each needs its table, key and column names.
-- Each problem adds its message to the row's error_message (a JSON array of texts) and marks the row failed
-- (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The table_name is empty.'),
    [error_failed] = 1
FROM [import_tables_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[table_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The key_name is empty.'),
    [error_failed] = 1
FROM [import_tables_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[key_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The column_name is empty.'),
    [error_failed] = 1
FROM [import_tables_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[column_name]), '') IS NULL;
