DELETE FROM unique_constraints WHERE unique_constraint_id = @unique_constraint_id;
