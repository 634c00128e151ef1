-- The id of a column of a documentation's reports by its external id; one not deleted first.
SELECT TOP (1) [c].[column_id]
FROM [columns] [c]
    INNER JOIN [reports] [r] ON [c].[report_id] = [r].[report_id]
WHERE [r].[database_id] = @database_id
    AND [c].[external_id] = @external_id
ORDER BY CASE WHEN ISNULL([c].[status], 'A') = 'D' THEN 1 ELSE 0 END, [c].[column_id]
