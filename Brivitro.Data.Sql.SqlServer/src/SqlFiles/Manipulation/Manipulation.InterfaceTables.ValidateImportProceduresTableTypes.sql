-- Checks the procedures of the database in import_procedures: each needs a name and a type that the procedures of the
-- repository hold. Each problem adds its message to the row's error_message (a JSON array of texts) and marks the row
-- failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The procedure_name is empty.'),
    [error_failed] = 1
FROM [import_procedures] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[procedure_name]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The object_type ''' + ISNULL(t.[object_type], '') + N''' is not supported.'),
    [error_failed] = 1
FROM [import_procedures] t
WHERE t.[database_name] = @database_name
    AND (t.[object_type] IS NULL OR t.[object_type] NOT IN ({@CUSTOM_PARAMETER_OBJECT_TYPES}));
