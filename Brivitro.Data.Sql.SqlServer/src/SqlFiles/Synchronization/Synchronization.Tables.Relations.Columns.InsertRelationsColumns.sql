-- Adds the column pairs of relations that the import stages and that their relation does not hold yet (the relation
-- by name between the two tables: InsertRelations runs first).
INSERT INTO [tables_relations_columns] ([table_relation_id], [column_fk_id], [column_pk_id], [ordinal_position], [status],
    [temp_sync_status], [update_id], [created_by], [modified_by])
SELECT tr.[table_relation_id], sirc.[fk_col_id], sirc.[pk_col_id], irc.[ordinal_position], 'A',
    0, @update_id, @created_by, @modified_by
FROM [tmp_import_relations_columns] irc
INNER JOIN [tmp_staging_import_relations_columns] sirc ON irc.[id] = sirc.[tmp_import_relation_column_id]
INNER JOIN [tables_relations] tr ON irc.[relation_name] = tr.[name]
    AND sirc.[pk_table_id] = tr.[pk_table_id]
    AND sirc.[fk_table_id] = tr.[fk_table_id]
LEFT JOIN [tables_relations_columns] trc ON tr.[table_relation_id] = trc.[table_relation_id]
    AND sirc.[pk_col_id] = trc.[column_pk_id]
    AND sirc.[fk_col_id] = trc.[column_fk_id]
WHERE trc.[table_relation_column_id] IS NULL
    AND irc.[update_id] = @update_id
    AND irc.[database_id] = @database_id;
