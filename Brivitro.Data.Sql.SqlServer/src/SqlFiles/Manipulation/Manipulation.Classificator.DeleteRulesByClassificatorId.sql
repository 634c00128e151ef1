-- Removes the rules of a classificator.
DELETE FROM [classificator_rules] WHERE [classificator_id] = @classificator_id;
