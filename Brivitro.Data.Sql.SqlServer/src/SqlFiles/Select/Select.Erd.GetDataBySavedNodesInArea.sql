-- The relations between tables that both are nodes of an area's diagram, with how the area's diagram draws each link.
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
WHERE EXISTS (SELECT 1 FROM [erd_nodes] pn WHERE pn.[area_id] = @area_id AND pn.[table_id] = tr.[pk_table_id])
    AND EXISTS (SELECT 1 FROM [erd_nodes] fn WHERE fn.[area_id] = @area_id AND fn.[table_id] = tr.[fk_table_id])
ORDER BY tr.[table_relation_id];
