-- Marks deleted the imported columns of this import's tables that no staged column matches any more (by external id, or
-- by name and path where the staged column has no external id); columns users created are kept.
IF OBJECT_ID('tempdb..#tmp_cols') IS NOT NULL
    DROP TABLE #tmp_cols;

SELECT ic.[name], ic.[external_id], ic.[table_id], ic.[path]
INTO #tmp_cols
FROM [tmp_import_columns] ic
WHERE ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND ic.[table_id] IS NOT NULL;

UPDATE c
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
WHERE t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND c.[status] <> 'D'
    AND c.[source] = 'DBMS'
    AND NOT EXISTS (SELECT 1 FROM #tmp_cols tc
        WHERE tc.[table_id] = c.[table_id] AND tc.[external_id] IS NULL AND tc.[name] = c.[name]
            AND ISNULL(tc.[path], '') = ISNULL(c.[path], ''))
    AND NOT EXISTS (SELECT 1 FROM #tmp_cols tc
        WHERE tc.[table_id] = c.[table_id] AND tc.[external_id] = c.[external_id]);

DROP TABLE #tmp_cols;
