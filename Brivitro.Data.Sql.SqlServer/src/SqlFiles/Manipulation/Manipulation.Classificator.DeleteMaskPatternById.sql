-- Removes a pattern of a classification mask.
DELETE FROM [classificator_masks] WHERE [classificator_mask_id] = @id;
