-- The columns a table shows as a node of an area's diagram: those saved for the node, or all the table's columns when
-- none is saved (or the table is not on the diagram yet); each with its key (the primary key first) and, for a
-- foreign-key column, the primary-key column it refers to.
SELECT nc.[node_column_id],
    n.[node_id],
    n.[area_id],
    c.[table_id],
    c.[column_id],
    c.[name],
    c.[datatype] AS [data_type],
    c.[nullable],
    uk.[unique_constraint_id],
    uk.[source] AS [unique_constraint_source],
    uk.[primary_key] AS [unique_constraint_primary_key],
    uk.[disabled] AS [unique_constraint_disabled],
    fk.[column_pk_id] AS [pk_column_id],
    fk.[source] AS [relation_source]
FROM [columns] c
LEFT JOIN [erd_nodes] n ON n.[table_id] = c.[table_id] AND n.[area_id] = @area_id
LEFT JOIN [erd_nodes_columns] nc ON nc.[node_id] = n.[node_id] AND nc.[column_id] = c.[column_id]
OUTER APPLY (
    SELECT TOP (1) u.[unique_constraint_id], u.[source], u.[primary_key], u.[disabled]
    FROM [unique_constraints_columns] ucc
    INNER JOIN [unique_constraints] u ON u.[unique_constraint_id] = ucc.[unique_constraint_id]
    WHERE ucc.[column_id] = c.[column_id] AND ISNULL(u.[status], 'A') <> 'D'
    ORDER BY u.[primary_key] DESC, u.[unique_constraint_id]
) uk
OUTER APPLY (
    SELECT TOP (1) trc.[column_pk_id], tr.[source]
    FROM [tables_relations_columns] trc
    INNER JOIN [tables_relations] tr ON tr.[table_relation_id] = trc.[table_relation_id]
    WHERE trc.[column_fk_id] = c.[column_id] AND ISNULL(tr.[status], 'A') <> 'D'
    ORDER BY tr.[table_relation_id]
) fk
WHERE c.[table_id] = @table_id
    AND ISNULL(c.[status], 'A') <> 'D'
    AND (nc.[node_column_id] IS NOT NULL
        OR NOT EXISTS (SELECT 1 FROM [erd_nodes_columns] saved WHERE saved.[node_id] = n.[node_id]))
ORDER BY c.[ordinal_position], c.[column_id];
