-- The rows of the database in import_data_lineage that the checks found errors in: the table, the row id and its errors
-- (a JSON array of texts).
SELECT 'import_data_lineage' AS [table_name], t.[import_data_lineage_id] AS [row_id], t.[error_message] AS [errors]
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND t.[error_message] IS NOT NULL
ORDER BY t.[import_data_lineage_id];
