-- Deletes a key row (its columns and custom field values are deleted before it).
DELETE FROM [unique_constraints]
WHERE [unique_constraint_id] = @unique_constraint_id;
