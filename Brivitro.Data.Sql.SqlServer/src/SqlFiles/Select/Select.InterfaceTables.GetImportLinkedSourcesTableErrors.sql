-- The rows of the database in import_linked_sources that the checks found errors in: the table, the row id and its
-- errors (a JSON array of texts).
SELECT 'import_linked_sources' AS [table_name], t.[import_linked_source_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_linked_sources] t
WHERE t.[database_name] = @database_name
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_linked_source_id];
