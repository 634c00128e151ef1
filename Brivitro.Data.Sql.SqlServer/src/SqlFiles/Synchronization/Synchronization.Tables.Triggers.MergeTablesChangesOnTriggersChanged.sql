-- Marks in the change log of tables each table whose triggers were added, changed or deleted by this import: a table
-- without a change in this update gets an UPDATED one, a table with one gets has_triggers_changes. Nothing on a
-- documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [tables_changes]
    USING (
        SELECT DISTINCT t.[table_id], t.[object_type], t.[name], t.[schema], t.[external_id]
        FROM [tables] t
        WHERE t.[database_id] = @database_id
            AND (EXISTS (SELECT 1 FROM [tmp_import_triggers] itr
                    WHERE itr.[table_id] = t.[table_id] AND itr.[update_id] = @update_id AND itr.[database_id] = @database_id
                        AND (itr.[sct_inserted] = 1 OR itr.[sct_updated] = 1))
                OR (t.[update_id] = @update_id AND EXISTS (SELECT 1 FROM [triggers] tr
                    WHERE tr.[table_id] = t.[table_id] AND tr.[update_id] = @update_id AND tr.[status] = 'D')))
    ) AS source
    ON [tables_changes].[table_id] = source.[table_id]
        AND [tables_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [table_id], [database_id], [schema], [name], [object_type], [external_id], [operation], [has_triggers_changes])
        VALUES (@update_id, source.[table_id], @database_id, source.[schema], source.[name], source.[object_type], source.[external_id],
            'UPDATED', 1)
    WHEN MATCHED THEN
        UPDATE SET [has_triggers_changes] = 1;
