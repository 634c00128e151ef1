-- Checks the foreign key column pairs of the database in import_tables_foreign_keys_columns: each needs the foreign and
-- primary table and column names. Each problem adds its message to the row's error_message (a JSON array of texts) and
-- marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The foreign_table_name is empty.'),
    [error_failed] = 1
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[foreign_table_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The primary_table_name is empty.'),
    [error_failed] = 1
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[primary_table_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The foreign_column_name is empty.'),
    [error_failed] = 1
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[foreign_column_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The primary_column_name is empty.'),
    [error_failed] = 1
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[primary_column_name]), '') IS NULL;
