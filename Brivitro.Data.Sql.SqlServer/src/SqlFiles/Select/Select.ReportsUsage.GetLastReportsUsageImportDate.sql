-- The start of the latest usage period held for a report of the documentation (NULL when none); the next usage import
-- takes the periods from that day on.
SELECT MAX(m.[start_date])
FROM [reports_usage_metrics] m
INNER JOIN [reports] r ON m.[report_id] = r.[report_id]
WHERE r.[database_id] = @database_id;
