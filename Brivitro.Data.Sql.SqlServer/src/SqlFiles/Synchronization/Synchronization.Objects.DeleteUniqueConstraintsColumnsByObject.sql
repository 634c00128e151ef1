-- Removes the columns of the unique constraints of the table.
DELETE ucc
FROM [unique_constraints_columns] ucc
INNER JOIN [unique_constraints] uc ON ucc.[unique_constraint_id] = uc.[unique_constraint_id]
WHERE uc.[table_id] = @object_id;
