-- Saves where and how the node of a table is drawn on an area's diagram (a table is on a diagram once).
UPDATE [erd_nodes]
SET [pos_x] = @pos_x,
    [pos_y] = @pos_y,
    [color] = @color,
    [width] = @width,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [area_id] = @area_id
    AND [table_id] = @table_id;
