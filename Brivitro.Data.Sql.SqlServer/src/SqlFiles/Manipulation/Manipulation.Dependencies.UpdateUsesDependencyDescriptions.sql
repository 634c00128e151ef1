-- Sets the description of a dependency and its position in the list of what the object uses.
UPDATE [dependencies_descriptions]
SET [description] = @description,
    [ordinal_position_uses] = @ordinal_position,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [dependency_descriptions_id] = @dependency_descriptions_id;
