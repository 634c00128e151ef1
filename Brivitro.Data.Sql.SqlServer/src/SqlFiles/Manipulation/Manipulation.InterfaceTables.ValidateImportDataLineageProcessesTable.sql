-- Checks the processes of the database in import_data_lineage_processes: each needs its processor object and its
-- process (a name or an external id). Each problem adds its message to the row's error_message (a JSON array of texts)
-- and marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The processor object is not given (processor_object_name or processor_object_external_id).'),
    [error_failed] = 1
FROM [import_data_lineage_processes] t
WHERE t.[processor_database_name] = @database_name
    AND NULLIF(LTRIM(t.[processor_object_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[processor_object_external_id]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The process is not given (processor_process_name or processor_process_external_id).'),
    [error_failed] = 1
FROM [import_data_lineage_processes] t
WHERE t.[processor_database_name] = @database_name
    AND NULLIF(LTRIM(t.[processor_process_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[processor_process_external_id]), '') IS NULL;
