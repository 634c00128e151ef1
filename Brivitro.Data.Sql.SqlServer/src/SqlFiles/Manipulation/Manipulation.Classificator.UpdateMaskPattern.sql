-- Saves a pattern of a classification mask.
UPDATE [classificator_masks]
SET [mask_name] = @mask_name,
    [mask] = @pattern,
    [data_types] = @data_types,
    [is_column] = @is_column,
    [is_title] = ISNULL(@is_title, 0),
    [is_description] = ISNULL(@is_description, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [classificator_mask_id] = @id;
