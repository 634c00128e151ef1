-- Clears what an earlier check found in the interface tables for the database: the errors and failed marks of its rows
-- (lineage rows that touch it as source, processor or target; processes of it as processor) and their rows in
-- import_errors.
DELETE e
FROM [import_errors] e
INNER JOIN [import_tables] t ON e.[import_table_name] = 'import_tables' AND e.[row_id] = t.[import_table_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_tables] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_columns] t ON e.[import_table_name] = 'import_columns' AND e.[row_id] = t.[import_column_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_columns] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_tables_keys_columns] t ON e.[import_table_name] = 'import_tables_keys_columns' AND e.[row_id] = t.[import_tables_keys_column_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_tables_keys_columns] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_tables_foreign_keys_columns] t ON e.[import_table_name] = 'import_tables_foreign_keys_columns' AND e.[row_id] = t.[import_tables_foreign_keys_column_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_tables_foreign_keys_columns] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_procedures] t ON e.[import_table_name] = 'import_procedures' AND e.[row_id] = t.[import_procedure_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_procedures] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_parameters] t ON e.[import_table_name] = 'import_parameters' AND e.[row_id] = t.[import_parameter_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_parameters] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_triggers] t ON e.[import_table_name] = 'import_triggers' AND e.[row_id] = t.[import_trigger_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_triggers] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_reports] t ON e.[import_table_name] = 'import_reports' AND e.[row_id] = t.[import_report_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_reports] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_linked_sources] t ON e.[import_table_name] = 'import_linked_sources' AND e.[row_id] = t.[import_linked_source_id]
WHERE t.[database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_linked_sources] t
WHERE t.[database_name] = @database_name;

DELETE e
FROM [import_errors] e
INNER JOIN [import_data_lineage] t ON e.[import_table_name] = 'import_data_lineage' AND e.[row_id] = t.[import_data_lineage_id]
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name]);

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name]);

DELETE e
FROM [import_errors] e
INNER JOIN [import_data_lineage_processes] t ON e.[import_table_name] = 'import_data_lineage_processes' AND e.[row_id] = t.[import_data_lineage_process_id]
WHERE t.[processor_database_name] = @database_name;

UPDATE t
SET [error_message] = NULL, [error_failed] = NULL
FROM [import_data_lineage_processes] t
WHERE t.[processor_database_name] = @database_name;
