-- Saves a column's title, description and place among nested columns.
UPDATE [columns]
SET [title] = @title,
    [description] = @description,
    [parent_id] = @parent_id,
    [path] = @path,
    [level] = @level,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @column_id;
