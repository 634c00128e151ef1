-- The id of a unique constraint of the table by its name.
SELECT TOP (1) uc.[unique_constraint_id]
FROM [unique_constraints] uc
WHERE uc.[table_id] = @table_id
    AND uc.[name] = @name
ORDER BY uc.[unique_constraint_id];
