-- Marks in the change log of tables each table whose columns, triggers, unique constraints or relations changed in this
-- import: a table without a change in this update gets an UPDATED one; has_columns_changes and has_triggers_changes are
-- set where its columns or triggers changed. Nothing on a documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [tables_changes]
    USING (
        SELECT t.[table_id], t.[database_id], t.[schema], t.[name], t.[object_type], t.[subtype], t.[external_id],
            CASE WHEN EXISTS (SELECT 1 FROM [columns_changes] cc WHERE cc.[table_id] = t.[table_id] AND cc.[update_id] = @update_id)
                THEN 1 ELSE 0 END AS [has_columns_changes],
            CASE WHEN EXISTS (SELECT 1 FROM [triggers_changes] trc WHERE trc.[table_id] = t.[table_id] AND trc.[update_id] = @update_id)
                THEN 1 ELSE 0 END AS [has_triggers_changes]
        FROM [tables] t
        WHERE EXISTS (SELECT 1 FROM [columns_changes] cc WHERE cc.[table_id] = t.[table_id] AND cc.[update_id] = @update_id)
            OR EXISTS (SELECT 1 FROM [triggers_changes] trc WHERE trc.[table_id] = t.[table_id] AND trc.[update_id] = @update_id)
            OR EXISTS (SELECT 1 FROM [unique_constraints_changes] ucc WHERE ucc.[table_id] = t.[table_id] AND ucc.[update_id] = @update_id)
            OR EXISTS (SELECT 1 FROM [tables_relations_changes] rc WHERE rc.[fk_table_id] = t.[table_id] AND rc.[update_id] = @update_id)
    ) AS source
    ON [tables_changes].[table_id] = source.[table_id]
        AND [tables_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [table_id], [database_id], [schema], [name], [object_type], [subtype], [external_id],
            [operation], [has_columns_changes], [has_triggers_changes], [created_by])
        VALUES (@update_id, source.[table_id], source.[database_id], source.[schema], source.[name], source.[object_type],
            source.[subtype], source.[external_id], 'UPDATED', source.[has_columns_changes], source.[has_triggers_changes],
            @created_by)
    WHEN MATCHED AND (source.[has_columns_changes] = 1 OR source.[has_triggers_changes] = 1) THEN
        UPDATE SET [has_columns_changes] = CASE WHEN source.[has_columns_changes] = 1 THEN 1 ELSE [tables_changes].[has_columns_changes] END,
            [has_triggers_changes] = CASE WHEN source.[has_triggers_changes] = 1 THEN 1 ELSE [tables_changes].[has_triggers_changes] END;
