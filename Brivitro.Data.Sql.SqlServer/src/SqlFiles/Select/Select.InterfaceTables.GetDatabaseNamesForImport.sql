-- The databases described in the interface tables for a database import: those with tables (other than the report kinds
-- kept with tables) or procedures.
SELECT DISTINCT n.[database_name]
FROM (
    SELECT t.[database_name] FROM [import_tables] t
    WHERE t.[object_type] IS NULL OR t.[object_type] NOT IN ({@CUSTOM_PARAMETER_REPORT_TYPES_STORED_IN_TABLES_TABLE})
    UNION
    SELECT p.[database_name] FROM [import_procedures] p
) n
WHERE n.[database_name] IS NOT NULL
ORDER BY n.[database_name];
