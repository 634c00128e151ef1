-- Copies the errors that the checks found in the interface tables for the database into import_errors, one row an error
-- text, with its table, row and failed mark.
INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_tables', t.[import_table_id], j.[value], t.[error_failed]
FROM [import_tables] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_columns', t.[import_column_id], j.[value], t.[error_failed]
FROM [import_columns] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_tables_keys_columns', t.[import_tables_keys_column_id], j.[value], t.[error_failed]
FROM [import_tables_keys_columns] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_tables_foreign_keys_columns', t.[import_tables_foreign_keys_column_id], j.[value], t.[error_failed]
FROM [import_tables_foreign_keys_columns] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_procedures', t.[import_procedure_id], j.[value], t.[error_failed]
FROM [import_procedures] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_parameters', t.[import_parameter_id], j.[value], t.[error_failed]
FROM [import_parameters] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_triggers', t.[import_trigger_id], j.[value], t.[error_failed]
FROM [import_triggers] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_reports', t.[import_report_id], j.[value], t.[error_failed]
FROM [import_reports] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_linked_sources', t.[import_linked_source_id], j.[value], t.[error_failed]
FROM [import_linked_sources] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_data_lineage', t.[import_data_lineage_id], j.[value], t.[error_failed]
FROM [import_data_lineage] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND ISJSON(t.[error_message]) = 1;

INSERT INTO [import_errors] ([import_table_name], [row_id], [error_message], [error_failed])
SELECT 'import_data_lineage_processes', t.[import_data_lineage_process_id], j.[value], t.[error_failed]
FROM [import_data_lineage_processes] t
CROSS APPLY OPENJSON(t.[error_message]) j
WHERE t.[processor_database_name] = @database_name
    AND ISJSON(t.[error_message]) = 1;
