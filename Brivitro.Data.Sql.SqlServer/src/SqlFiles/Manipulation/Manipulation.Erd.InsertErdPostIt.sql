-- Adds a note to an area's diagram (the caller's id of a new note is temporary); the caller reads its id afterwards.
INSERT INTO [erd_post_its] ([area_id], [pos_x], [pos_y], [pos_z], [color], [width], [height], [text], [text_position],
    [created_by], [modified_by])
VALUES (@area_id, @pos_x, @pos_y, @pos_z, @color, @width, @height, @text, @text_position, @created_by, @modified_by);
