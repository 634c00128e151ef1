-- The nodes saved on an area's diagram, with the title of each node's table.
SELECT n.[node_id],
    n.[table_id],
    n.[area_id],
    n.[pos_x],
    n.[pos_y],
    n.[color],
    n.[width],
    t.[title]
FROM [erd_nodes] n
INNER JOIN [tables] t ON t.[table_id] = n.[table_id]
WHERE n.[area_id] = @area_id
ORDER BY n.[node_id];
