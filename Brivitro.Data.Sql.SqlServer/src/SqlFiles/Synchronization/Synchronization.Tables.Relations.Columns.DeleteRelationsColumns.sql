-- Marks deleted the column pairs of imported relations touching this documentation's tables that the import no longer
-- stages; pairs of relations users added are kept.
UPDATE trc
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [tables_relations_columns] trc
INNER JOIN [tables_relations] tr ON trc.[table_relation_id] = tr.[table_relation_id]
INNER JOIN [tables] pk_t ON tr.[pk_table_id] = pk_t.[table_id]
INNER JOIN [tables] fk_t ON tr.[fk_table_id] = fk_t.[table_id]
WHERE trc.[status] <> 'D'
    AND tr.[source] = 'DBMS'
    AND (pk_t.[database_id] = @database_id OR fk_t.[database_id] = @database_id)
    AND NOT EXISTS (SELECT 1
        FROM [tmp_import_relations_columns] irc
        INNER JOIN [tmp_staging_import_relations_columns] sirc ON irc.[id] = sirc.[tmp_import_relation_column_id]
        WHERE irc.[update_id] = @update_id
            AND irc.[database_id] = @database_id
            AND irc.[relation_name] = tr.[name]
            AND sirc.[pk_table_id] = tr.[pk_table_id]
            AND sirc.[fk_table_id] = tr.[fk_table_id]
            AND sirc.[pk_col_id] = trc.[column_pk_id]
            AND sirc.[fk_col_id] = trc.[column_fk_id]);
