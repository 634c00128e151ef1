-- Renames the area @area_id.
UPDATE [areas]
SET [title] = @title,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [area_id] = @area_id;
