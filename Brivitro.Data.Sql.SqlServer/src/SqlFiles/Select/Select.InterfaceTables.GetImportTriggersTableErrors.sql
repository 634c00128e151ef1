-- The rows of the database in import_triggers that the checks found errors in: the table, the row id and its errors (a
-- JSON array of texts).
SELECT 'import_triggers' AS [table_name], t.[import_trigger_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_triggers] t
WHERE t.[database_name] = @database_name
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_trigger_id];
