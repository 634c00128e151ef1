-- Merges the usage figures bulk-copied into #temp_reports_usage_metrics: a period already held for a report (same start
-- and end date) takes the new views and viewers, a new one is added.
MERGE [reports_usage_metrics]
USING (
    SELECT [report_id], [start_date], [end_date], [num_views], [num_viewers], [created_by], [modified_by]
    FROM #temp_reports_usage_metrics
) AS source
ON [reports_usage_metrics].[report_id] = source.[report_id]
    AND [reports_usage_metrics].[start_date] = source.[start_date]
    AND [reports_usage_metrics].[end_date] = source.[end_date]
WHEN MATCHED THEN
    UPDATE SET [num_views] = source.[num_views],
        [num_viewers] = source.[num_viewers],
        [modified_by] = source.[modified_by],
        [last_modification_date] = GETDATE()
WHEN NOT MATCHED BY TARGET THEN
    INSERT ([report_id], [start_date], [end_date], [num_views], [num_viewers], [creation_date], [created_by],
        [last_modification_date], [modified_by])
    VALUES (source.[report_id], source.[start_date], source.[end_date], source.[num_views], source.[num_viewers], GETDATE(),
        source.[created_by], GETDATE(), source.[modified_by]);
