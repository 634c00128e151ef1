-- Makes active again, with the imported position, the column pairs of relations that the import stages.
UPDATE trc
SET [ordinal_position] = irc.[ordinal_position],
    [status] = 'A',
    [temp_sync_status] = 0,
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [tmp_import_relations_columns] irc
INNER JOIN [tmp_staging_import_relations_columns] sirc ON irc.[id] = sirc.[tmp_import_relation_column_id]
INNER JOIN [tables_relations] tr ON irc.[relation_name] = tr.[name]
    AND sirc.[pk_table_id] = tr.[pk_table_id]
    AND sirc.[fk_table_id] = tr.[fk_table_id]
INNER JOIN [tables_relations_columns] trc ON tr.[table_relation_id] = trc.[table_relation_id]
    AND sirc.[pk_col_id] = trc.[column_pk_id]
    AND sirc.[fk_col_id] = trc.[column_fk_id]
WHERE irc.[update_id] = @update_id
    AND irc.[database_id] = @database_id;
