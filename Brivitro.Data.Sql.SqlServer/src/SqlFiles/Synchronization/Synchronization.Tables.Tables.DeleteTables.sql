-- Marks deleted the tables that the import stages as deleted ('D'), with their columns, triggers, relations on either
-- side and unique constraints; tables already deleted are left as they are, so each deletion is logged once
-- (InsertTablesChangesOnDeletionUpdate reads this update's 'D' rows).
CREATE TABLE #tables_to_delete ([table_id] INT PRIMARY KEY);

INSERT INTO #tables_to_delete ([table_id])
SELECT DISTINCT t.[table_id]
FROM [tables] t
INNER JOIN [tmp_import_tables] it ON t.[table_id] = it.[table_id]
WHERE it.[database_id] = @database_id
    AND it.[update_id] = @update_id
    AND it.[status] = 'D'
    AND t.[status] <> 'D';

UPDATE t
SET [status] = 'D', [update_id] = @update_id, [exists_in_dbms] = 0, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [tables] t
INNER JOIN #tables_to_delete td ON t.[table_id] = td.[table_id];

UPDATE c
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [columns] c
INNER JOIN #tables_to_delete td ON c.[table_id] = td.[table_id];

UPDATE tr
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [triggers] tr
INNER JOIN #tables_to_delete td ON tr.[table_id] = td.[table_id];

UPDATE r
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [tables_relations] r
WHERE r.[pk_table_id] IN (SELECT td.[table_id] FROM #tables_to_delete td)
    OR r.[fk_table_id] IN (SELECT td.[table_id] FROM #tables_to_delete td);

UPDATE uc
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [unique_constraints] uc
INNER JOIN #tables_to_delete td ON uc.[table_id] = td.[table_id];

DROP TABLE #tables_to_delete;
