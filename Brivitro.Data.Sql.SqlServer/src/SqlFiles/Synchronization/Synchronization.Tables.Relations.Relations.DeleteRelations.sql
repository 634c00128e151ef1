-- Marks deleted the imported relations of this documentation that the import no longer brings, where one of their two
-- tables was imported in this update (a relation to a table this import did not touch stays).
UPDATE tr
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [tables_relations] tr
INNER JOIN [tables] pk_t ON tr.[pk_table_id] = pk_t.[table_id]
INNER JOIN [tables] fk_t ON tr.[fk_table_id] = fk_t.[table_id]
WHERE tr.[status] <> 'D'
    AND tr.[source] = 'DBMS'
    AND (pk_t.[database_id] = @database_id OR fk_t.[database_id] = @database_id)
    AND (pk_t.[update_id] = @update_id OR fk_t.[update_id] = @update_id)
    AND NOT EXISTS (SELECT 1
        FROM [tmp_import_relations] ir
        INNER JOIN [tmp_staging_import_relations_tables] irt ON ir.[id] = irt.[tmp_import_relation_id]
        WHERE ir.[update_id] = @update_id
            AND ir.[database_id] = @database_id
            AND ir.[name] = tr.[name]
            AND irt.[pk_table_id] = tr.[pk_table_id]
            AND irt.[fk_table_id] = tr.[fk_table_id]);
