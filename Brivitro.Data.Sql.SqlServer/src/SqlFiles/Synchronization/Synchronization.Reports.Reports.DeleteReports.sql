-- Marks deleted the reports that the import stages as deleted ('D'), with their columns and parameters; reports
-- already deleted are left as they are, so each deletion is logged once (InsertReportsChangesOnDeletionUpdate reads this
-- update's 'D' rows).
CREATE TABLE #reports_to_delete ([report_id] INT PRIMARY KEY);

INSERT INTO #reports_to_delete ([report_id])
SELECT DISTINCT r.[report_id]
FROM [reports] r
INNER JOIN [tmp_import_reports] ir ON r.[report_id] = ir.[report_id]
WHERE ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id
    AND ir.[status] = 'D'
    AND r.[status] <> 'D';

UPDATE r
SET [status] = 'D', [update_id] = @update_id, [exists_in_dbms] = 0, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [reports] r
INNER JOIN #reports_to_delete rd ON r.[report_id] = rd.[report_id];

UPDATE c
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [columns] c
INNER JOIN #reports_to_delete rd ON c.[report_id] = rd.[report_id];

UPDATE par
SET [status] = 'D', [update_id] = @update_id, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [parameters] par
INNER JOIN #reports_to_delete rd ON par.[report_id] = rd.[report_id];

DROP TABLE #reports_to_delete;
