-- The nodes of an area's diagram, each with its table, the table's documentation and whether the table is linked to the
-- area; a node is repeated once per relation of its table (either side), with the relation's tables and status.
SELECT n.[node_id],
    n.[area_id],
    t.[table_id],
    t.[name],
    t.[schema],
    t.[title],
    t.[status],
    t.[source],
    t.[subtype],
    t.[object_type],
    n.[pos_x],
    n.[pos_y],
    n.[width],
    n.[color],
    CAST(CASE WHEN EXISTS (SELECT 1 FROM [area_links] al
        WHERE al.[area_id] = n.[area_id] AND al.[object_id] = t.[table_id] AND al.[object_type] = t.[object_type])
        THEN 1 ELSE 0 END AS bit) AS [is_in_area],
    d.[database_id],
    d.[name] AS [database_name],
    d.[type] AS [database_type],
    d.[class] AS [database_class],
    d.[multiple_schemas] AS [database_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    tr.[fk_table_id],
    tr.[pk_table_id],
    tr.[status] AS [relation_status]
FROM [erd_nodes] n
INNER JOIN [tables] t ON t.[table_id] = n.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
LEFT JOIN [tables_relations] tr ON tr.[pk_table_id] = t.[table_id] OR tr.[fk_table_id] = t.[table_id]
WHERE n.[area_id] = @area_id
ORDER BY n.[node_id];
