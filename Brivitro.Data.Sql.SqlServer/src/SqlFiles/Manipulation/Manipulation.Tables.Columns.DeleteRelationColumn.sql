-- Deletes the relations' column pairs on either side of which a column stands.
DELETE FROM [tables_relations_columns]
WHERE [column_fk_id] = @column_id
    OR [column_pk_id] = @column_id;
