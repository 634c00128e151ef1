-- Saves the title given on a diagram to the node's table, so every diagram that shows the table shows it.
UPDATE [tables]
SET [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @table_id
    AND ISNULL([title], '') <> ISNULL(@title, '');
