-- The tables and views outside an area (not linked to it and not among the given tables, those on its diagram) that a
-- relation joins to a table of the area (on its diagram or linked to it); one row per such relation.
SELECT t.[table_id],
    t.[name],
    t.[schema],
    t.[title],
    t.[object_type],
    t.[subtype],
    t.[source],
    t.[status],
    d.[database_id],
    d.[name] AS [database_name],
    d.[title] AS [database_title],
    d.[type] AS [database_type],
    d.[class] AS [database_class],
    d.[multiple_schemas] AS [database_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override]
FROM [tables_relations] tr
INNER JOIN [tables] t ON t.[table_id] IN (tr.[pk_table_id], tr.[fk_table_id])
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
WHERE ISNULL(tr.[status], 'A') <> 'D'
    AND ISNULL(t.[status], 'A') <> 'D'
    AND t.[table_id] NOT IN ({@CUSTOM_PARAMETER_IDS})
    AND NOT EXISTS (SELECT 1 FROM [area_links] al
        WHERE al.[area_id] = @area_id AND al.[object_id] = t.[table_id] AND al.[object_type] = t.[object_type])
    AND EXISTS (SELECT 1 FROM [tables] o
        WHERE o.[table_id] IN (tr.[pk_table_id], tr.[fk_table_id]) AND o.[table_id] <> t.[table_id]
            AND (o.[table_id] IN ({@CUSTOM_PARAMETER_IDS})
                OR EXISTS (SELECT 1 FROM [area_links] ol
                    WHERE ol.[area_id] = @area_id AND ol.[object_id] = o.[table_id] AND ol.[object_type] = o.[object_type])))
ORDER BY t.[schema], t.[name];
