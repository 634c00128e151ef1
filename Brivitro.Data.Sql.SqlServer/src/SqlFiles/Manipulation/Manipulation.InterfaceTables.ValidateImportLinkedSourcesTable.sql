-- Checks the linked sources of the database in import_linked_sources: each needs a name. Each problem adds its message
-- to the row's error_message (a JSON array of texts) and marks the row failed (error_failed), so the import leaves it
-- out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The linked_source_name is empty.'),
    [error_failed] = 1
FROM [import_linked_sources] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[linked_source_name]), '') IS NULL;
