-- Marks deleted the procedures that the import stages as deleted ('D'), with their parameters; procedures already
-- deleted are left as they are, so each deletion is logged once (InsertProceduresChangesOnDeletionUpdate reads this
-- update's 'D' rows).
CREATE TABLE #procedures_to_delete ([procedure_id] INT PRIMARY KEY);

INSERT INTO #procedures_to_delete ([procedure_id])
SELECT DISTINCT p.[procedure_id]
FROM [procedures] p
INNER JOIN [tmp_import_procedures] ip ON p.[procedure_id] = ip.[procedure_id]
WHERE ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id
    AND ip.[status] = 'D'
    AND p.[status] <> 'D';

UPDATE p
SET [status] = 'D', [update_id] = @update_id, [exists_in_dbms] = 0, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [procedures] p
INNER JOIN #procedures_to_delete pd ON p.[procedure_id] = pd.[procedure_id];

UPDATE par
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [parameters] par
INNER JOIN #procedures_to_delete pd ON par.[procedure_id] = pd.[procedure_id];

DROP TABLE #procedures_to_delete;
