-- The columns saved on the nodes of an area's diagram; each saved column is shown, so it comes back selected.
SELECT nc.[node_column_id],
    nc.[node_id],
    nc.[column_id],
    CAST(1 AS bit) AS [selected],
    nc.[area_id]
FROM [erd_nodes_columns] nc
WHERE nc.[area_id] = @area_id
ORDER BY nc.[node_id], nc.[node_column_id];
