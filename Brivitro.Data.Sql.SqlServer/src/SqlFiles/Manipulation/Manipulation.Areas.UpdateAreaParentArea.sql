-- Moves the area @area_id under the area @parent_area_id (to the top of its domain when it is null).
UPDATE [areas]
SET [parent_area_id] = @parent_area_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [area_id] = @area_id;
