-- Removes the rules of a classificator that use a classification mask.
DELETE FROM [classificator_rules] WHERE [mask_name] = @mask_name AND [classificator_id] = @classificator_id;
