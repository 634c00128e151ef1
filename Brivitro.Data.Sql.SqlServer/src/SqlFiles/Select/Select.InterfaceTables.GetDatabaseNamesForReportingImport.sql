-- The databases described in the interface tables for a reporting import: those with reports or with report kinds kept
-- with tables (data sets, models ...).
SELECT DISTINCT n.[database_name]
FROM (
    SELECT r.[database_name] FROM [import_reports] r
    UNION
    SELECT t.[database_name] FROM [import_tables] t
    WHERE t.[object_type] IN ({@CUSTOM_PARAMETER_REPORT_TYPES_STORED_IN_TABLES_TABLE})
) n
WHERE n.[database_name] IS NOT NULL
ORDER BY n.[database_name];
