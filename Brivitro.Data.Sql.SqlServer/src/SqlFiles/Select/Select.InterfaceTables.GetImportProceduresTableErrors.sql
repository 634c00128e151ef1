-- The rows of the database in import_procedures that the checks found errors in: the table, the row id and its errors
-- (a JSON array of texts).
SELECT 'import_procedures' AS [table_name], t.[import_procedure_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_procedures] t
WHERE t.[database_name] = @database_name
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_procedure_id];
