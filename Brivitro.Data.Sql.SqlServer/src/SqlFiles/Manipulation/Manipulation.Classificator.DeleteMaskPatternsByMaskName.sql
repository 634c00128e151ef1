-- Removes the patterns of a classification mask.
DELETE FROM [classificator_masks] WHERE [mask_name] = @mask_name;
