-- Removes a classificator.
DELETE FROM [classificators] WHERE [classificator_id] = @classificator_id;
