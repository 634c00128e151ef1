-- Checks the external ids of the objects of the database in import_tables: the report kinds kept with tables (data
-- sets, models ...) need one, and no two objects share one. Each problem adds its message to the row's error_message (a
-- JSON array of texts) and marks the row failed (error_failed), so the import leaves it out.
UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The external_id is empty; an object of the type ''' + t.[object_type] + N''' needs one.'),
    [error_failed] = 1
FROM [import_tables] t
WHERE t.[database_name] = @database_name
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_IN_TABLES_TABLE})
    AND NULLIF(LTRIM(t.[external_id]), '') IS NULL;

UPDATE t
SET [error_message] = JSON_MODIFY(ISNULL(t.[error_message], '[]'), 'append $',
        N'The external_id ''' + t.[external_id] + N''' is given to more than one object.'),
    [error_failed] = 1
FROM [import_tables] t
WHERE t.[database_name] = @database_name
    AND NULLIF(LTRIM(t.[external_id]), '') IS NOT NULL
    AND EXISTS (SELECT 1 FROM [import_tables] o
        WHERE o.[database_name] = t.[database_name] AND o.[external_id] = t.[external_id]
            AND o.[import_table_id] <> t.[import_table_id]);
