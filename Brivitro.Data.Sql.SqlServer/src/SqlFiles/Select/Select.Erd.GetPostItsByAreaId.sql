-- The notes on an area's diagram.
SELECT p.[post_it_id],
    p.[area_id],
    p.[pos_x],
    p.[pos_y],
    p.[pos_z],
    p.[color],
    p.[width],
    p.[height],
    p.[text],
    p.[text_position]
FROM [erd_post_its] p
WHERE p.[area_id] = @area_id
ORDER BY p.[post_it_id];
