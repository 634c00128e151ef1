-- Checks the lineage rows in import_data_lineage that touch the database (as source, processor or target): the source
-- and the target each need an object (a name or an external id), an object type, when given, must be one of the tables,
-- procedures or reports, and the report kinds kept with tables are named by external id. Each problem adds its message
-- to the row's error_message (a JSON array of texts) and marks the row failed (error_failed), so the import leaves it
-- out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The source object is not given (source_object_name or source_object_external_id).'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND NULLIF(LTRIM(t.[source_object_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[source_object_external_id]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The target object is not given (target_object_name or target_object_external_id).'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND NULLIF(LTRIM(t.[target_object_name]), '') IS NULL
    AND NULLIF(LTRIM(t.[target_object_external_id]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The source_object_type ''' + t.[source_object_type] + N''' is not supported.'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND t.[source_object_type] IS NOT NULL
    AND t.[source_object_type] NOT IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND t.[source_object_type] NOT IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
    AND t.[source_object_type] NOT IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES});

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The processor_object_type ''' + t.[processor_object_type] + N''' is not supported.'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND t.[processor_object_type] IS NOT NULL
    AND t.[processor_object_type] NOT IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND t.[processor_object_type] NOT IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
    AND t.[processor_object_type] NOT IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES});

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The target_object_type ''' + t.[target_object_type] + N''' is not supported.'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND t.[target_object_type] IS NOT NULL
    AND t.[target_object_type] NOT IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND t.[target_object_type] NOT IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
    AND t.[target_object_type] NOT IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES});

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'An object of a report kind kept with tables needs its external id (source_object_external_id or target_object_external_id).'),
    [error_failed] = 1
FROM [import_data_lineage] t
WHERE @database_name IN (t.[source_database_name], t.[processor_database_name], t.[target_database_name])
    AND ((t.[source_object_type] IN ({@CUSTOM_PARAMETER_REPORTS_IN_TABLES_TABLE})
            AND NULLIF(LTRIM(t.[source_object_external_id]), '') IS NULL)
        OR (t.[target_object_type] IN ({@CUSTOM_PARAMETER_REPORTS_IN_TABLES_TABLE})
            AND NULLIF(LTRIM(t.[target_object_external_id]), '') IS NULL));
