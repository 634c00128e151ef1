-- Removes the rules that use a classification mask, in every classificator.
DELETE FROM [classificator_rules] WHERE [mask_name] = @mask_name;
