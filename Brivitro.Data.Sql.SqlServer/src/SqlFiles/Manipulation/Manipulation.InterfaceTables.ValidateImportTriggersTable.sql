-- Checks the triggers of the database in import_triggers: each needs its table and trigger names, and a trigger type,
-- when given, must be one the triggers take. Each problem adds its message to the row's error_message (a JSON array of
-- texts) and marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The table_name is empty.'),
    [error_failed] = 1
FROM [import_triggers] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[table_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The trigger_name is empty.'),
    [error_failed] = 1
FROM [import_triggers] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[trigger_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The trigger_type ''' + t.[trigger_type] + N''' is not supported.'),
    [error_failed] = 1
FROM [import_triggers] t
WHERE t.[database_name] = @database_name
    AND t.[trigger_type] IS NOT NULL
    AND UPPER(t.[trigger_type]) NOT IN ({@CUSTOM_PARAMETER_TRIGGER_TYPES});
