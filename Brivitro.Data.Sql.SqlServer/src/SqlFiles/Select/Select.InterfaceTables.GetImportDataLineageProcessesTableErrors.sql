-- The rows of the database in import_data_lineage_processes that the checks found errors in: the table, the row id and
-- its errors (a JSON array of texts).
SELECT 'import_data_lineage_processes' AS [table_name], t.[import_data_lineage_process_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_data_lineage_processes] t
WHERE t.[processor_database_name] = @database_name
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_data_lineage_process_id];
