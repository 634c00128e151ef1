-- The relations between tables that both belong to an area (on its diagram or linked to it), with how the area's
-- diagram draws each link.
WITH [area_tables] AS (
    SELECT n.[table_id]
    FROM [erd_nodes] n
    WHERE n.[area_id] = @area_id
    UNION
    SELECT t.[table_id]
    FROM [area_links] al
    INNER JOIN [tables] t ON t.[table_id] = al.[object_id] AND t.[object_type] = al.[object_type]
    WHERE al.[area_id] = @area_id
)
SELECT l.[link_id],
    tr.[table_relation_id],
    tr.[pk_table_id],
    tr.[fk_table_id],
    tr.[source],
    tr.[status],
    ISNULL(tr.[pk_type], 'ONE') AS [pk_type],
    ISNULL(tr.[fk_type], 'MANY') AS [fk_type],
    tr.[name],
    tr.[title],
    l.[show_label],
    l.[show_join_condition],
    l.[hidden],
    l.[link_style]
FROM [tables_relations] tr
LEFT JOIN [erd_links] l ON l.[relation_id] = tr.[table_relation_id] AND l.[area_id] = @area_id
WHERE tr.[pk_table_id] IN (SELECT [table_id] FROM [area_tables])
    AND tr.[fk_table_id] IN (SELECT [table_id] FROM [area_tables])
ORDER BY tr.[table_relation_id];
