-- Deletes all columns of a key.
DELETE FROM [unique_constraints_columns]
WHERE [unique_constraint_id] = @unique_constraint_id;
