-- Renames a classification mask in its patterns and in the rules that use it.
UPDATE [classificator_masks]
SET [mask_name] = @new_mask_name,
    [last_modification_date] = GETDATE()
WHERE [mask_name] = @old_mask_name;

UPDATE [classificator_rules]
SET [mask_name] = @new_mask_name,
    [last_modification_date] = GETDATE()
WHERE [mask_name] = @old_mask_name;
