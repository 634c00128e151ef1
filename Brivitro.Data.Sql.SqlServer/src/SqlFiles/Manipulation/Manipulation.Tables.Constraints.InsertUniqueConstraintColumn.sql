-- Adds a column to a key at the given position.
INSERT INTO [unique_constraints_columns] ([unique_constraint_id], [column_id], [ordinal_position], [status],
    [created_by], [modified_by])
VALUES (@unique_constraint_id, @column_id, @ordinal_position, 'A',
    @created_by, @modified_by);
