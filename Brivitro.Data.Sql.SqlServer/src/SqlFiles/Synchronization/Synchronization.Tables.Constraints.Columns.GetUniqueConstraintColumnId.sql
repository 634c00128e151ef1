-- The id of a column's entry in a unique constraint of the table, the constraint by its name.
SELECT TOP (1) ucc.[unique_constraint_column_id]
FROM [unique_constraints_columns] ucc
INNER JOIN [unique_constraints] uc ON ucc.[unique_constraint_id] = uc.[unique_constraint_id]
WHERE uc.[table_id] = @table_id
    AND uc.[name] = @name
    AND ucc.[column_id] = @column_id
ORDER BY ucc.[unique_constraint_column_id];
