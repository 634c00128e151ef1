-- Checks the parameters of the database in import_parameters: each needs its object (a name or an external id). Each
-- problem adds its message to the row's error_message (a JSON array of texts) and marks the row failed (error_failed),
-- so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The object of the parameter is not given (object_name or object_external_id).'),
    [error_failed] = 1
FROM [import_parameters] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[object_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[object_external_id]), '') IS NULL;
