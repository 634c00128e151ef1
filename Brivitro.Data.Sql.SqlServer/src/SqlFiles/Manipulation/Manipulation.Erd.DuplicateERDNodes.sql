-- Copies the nodes of one area's diagram to another area.
INSERT INTO [erd_nodes] ([area_id], [table_id], [pos_x], [pos_y], [color], [width], [height], [created_by], [modified_by])
SELECT @new_area_id, n.[table_id], n.[pos_x], n.[pos_y], n.[color], n.[width], n.[height], @modified_by, @modified_by
FROM [erd_nodes] n
WHERE n.[area_id] = @old_area_id;
