-- The external ids ("Table.Column") of the fields (not deleted) that a report and its visuals (the reports below it)
-- show.
SELECT DISTINCT [c].[external_id]
FROM [columns] [c]
    INNER JOIN [reports] [r] ON [c].[report_id] = [r].[report_id]
WHERE ([r].[report_id] = @report_id OR [r].[parent_id] = @report_id)
    AND [c].[external_id] IS NOT NULL
    AND ISNULL([c].[status], 'A') <> 'D'
