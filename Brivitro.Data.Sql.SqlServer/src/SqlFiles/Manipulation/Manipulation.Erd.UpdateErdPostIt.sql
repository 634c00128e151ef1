-- Saves a note of a diagram.
UPDATE [erd_post_its]
SET [pos_x] = @pos_x,
    [pos_y] = @pos_y,
    [pos_z] = @pos_z,
    [color] = @color,
    [width] = @width,
    [height] = @height,
    [text] = @text,
    [text_position] = @text_position,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [post_it_id] = @post_it_id;
