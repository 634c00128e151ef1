-- Checks the columns of the database in import_columns: each needs a name and its object (a name or an external id),
-- and an item type, when given, must be one the columns take. Each problem adds its message to the row's error_message
-- (a JSON array of texts) and marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The column_name is empty.'),
    [error_failed] = 1
FROM [import_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[column_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The object of the column is not given (object_name or object_external_id).'),
    [error_failed] = 1
FROM [import_columns] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[object_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[object_external_id]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The item_type ''' + t.[item_type] + N''' is not supported.'),
    [error_failed] = 1
FROM [import_columns] t
WHERE t.[database_name] = @database_name
    AND t.[item_type] IS NOT NULL
    AND UPPER(t.[item_type]) NOT IN ({@CUSTOM_PARAMETER_ITEM_TYPES});
