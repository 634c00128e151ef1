-- Adds a pair of primary and foreign key columns to a relation at the given position.
INSERT INTO [tables_relations_columns] ([table_relation_id], [column_pk_id], [column_fk_id], [ordinal_position], [status],
    [created_by], [modified_by])
VALUES (@table_relation_id, @column_pk_id, @column_fk_id, @ordinal_position, 'A',
    @created_by, @modified_by);
