-- Puts a table on an area's diagram as a new node; the caller reads the node's id afterwards.
INSERT INTO [erd_nodes] ([area_id], [table_id], [pos_x], [pos_y], [color], [width], [created_by], [modified_by])
VALUES (@area_id, @table_id, @pos_x, @pos_y, @color, @width, @created_by, @modified_by);
