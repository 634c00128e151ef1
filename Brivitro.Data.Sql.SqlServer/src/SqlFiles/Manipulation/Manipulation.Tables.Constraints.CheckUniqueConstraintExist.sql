-- A row when the key exists.
SELECT 1 AS [exists]
FROM [unique_constraints]
WHERE [unique_constraint_id] = @unique_constraint_id;
