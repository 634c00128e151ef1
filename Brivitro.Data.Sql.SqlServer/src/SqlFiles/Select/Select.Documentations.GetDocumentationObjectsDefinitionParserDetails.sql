-- The documentation's active tables, views and procedures that have a definition, with the parser version and SQL
-- dialect that last read it.
SELECT t.[table_id] AS [object_id], t.[object_type], t.[definition_parser_version], t.[definition_parser_sql_dialect]
FROM [tables] t
WHERE t.[database_id] = @database_id
    AND ISNULL(t.[status], 'A') <> 'D'
    AND NULLIF(t.[definition], '') IS NOT NULL
UNION ALL
SELECT p.[procedure_id] AS [object_id], p.[object_type], p.[definition_parser_version], p.[definition_parser_sql_dialect]
FROM [procedures] p
WHERE p.[database_id] = @database_id
    AND ISNULL(p.[status], 'A') <> 'D'
    AND NULLIF(p.[definition], '') IS NOT NULL;
