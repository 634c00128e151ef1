-- Removes a classification rule.
DELETE FROM [classificator_rules] WHERE [classificator_rule_id] = @id;
