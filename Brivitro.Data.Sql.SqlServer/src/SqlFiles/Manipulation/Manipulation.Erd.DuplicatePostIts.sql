-- Copies the notes of one area's diagram to another area.
INSERT INTO [erd_post_its] ([area_id], [pos_x], [pos_y], [pos_z], [color], [width], [height], [text], [text_position],
    [created_by], [modified_by])
SELECT @new_area_id, p.[pos_x], p.[pos_y], p.[pos_z], p.[color], p.[width], p.[height], p.[text], p.[text_position],
    @modified_by, @modified_by
FROM [erd_post_its] p
WHERE p.[area_id] = @old_area_id;
