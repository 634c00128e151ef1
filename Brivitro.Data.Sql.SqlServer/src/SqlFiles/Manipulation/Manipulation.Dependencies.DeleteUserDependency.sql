-- Removes a dependency a user added.
DELETE FROM [dependencies]
WHERE [dependency_id] = @dependency_id;
