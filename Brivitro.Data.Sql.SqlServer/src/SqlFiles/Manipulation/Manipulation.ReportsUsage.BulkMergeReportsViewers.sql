-- Merges the viewers bulk-copied into #temp_reports_viewers: a viewer already held for a report takes the later of the
-- two view dates, a new one is added.
MERGE [reports_viewers]
USING (
    SELECT [report_id], [user_external_id], [last_report_viewed_date], [created_by], [modified_by]
    FROM #temp_reports_viewers
) AS source
ON [reports_viewers].[report_id] = source.[report_id]
    AND [reports_viewers].[user_external_id] = source.[user_external_id]
WHEN MATCHED AND source.[last_report_viewed_date] > [reports_viewers].[last_report_viewed_date] THEN
    UPDATE SET [last_report_viewed_date] = source.[last_report_viewed_date],
        [modified_by] = source.[modified_by],
        [last_modification_date] = GETDATE()
WHEN NOT MATCHED BY TARGET THEN
    INSERT ([report_id], [user_external_id], [last_report_viewed_date], [creation_date], [created_by],
        [last_modification_date], [modified_by])
    VALUES (source.[report_id], source.[user_external_id], source.[last_report_viewed_date], GETDATE(), source.[created_by],
        GETDATE(), source.[modified_by]);
