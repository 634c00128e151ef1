-- Marks deleted the imported columns of this import's reports that no staged column matches any more (by name and path
-- where the staged column has no external id, else by external id and parent external id); columns users created are
-- kept.
IF OBJECT_ID('tempdb..#tmp_reports_cols') IS NOT NULL
    DROP TABLE #tmp_reports_cols;

SELECT ic.[name], ic.[parent_external_id], ic.[external_id], ic.[report_id], ic.[path]
INTO #tmp_reports_cols
FROM [tmp_import_columns] ic
WHERE ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND ic.[report_id] IS NOT NULL;

UPDATE c
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
WHERE r.[update_id] = @update_id
    AND r.[database_id] = @database_id
    AND c.[status] <> 'D'
    AND c.[source] = 'DBMS'
    AND NOT EXISTS (SELECT 1 FROM #tmp_reports_cols tc
        WHERE tc.[report_id] = c.[report_id] AND tc.[external_id] IS NULL AND tc.[name] = c.[name]
            AND ISNULL(tc.[path], '') = ISNULL(c.[path], ''))
    AND NOT EXISTS (SELECT 1 FROM #tmp_reports_cols tc
        WHERE tc.[report_id] = c.[report_id] AND tc.[external_id] = c.[external_id]
            AND COALESCE(tc.[parent_external_id], '') = COALESCE(c.[parent_external_id], ''));

DROP TABLE #tmp_reports_cols;
