-- Whether the repository has the configuration table (which holds the profiling kill switch).
SELECT CAST(CASE WHEN OBJECT_ID(N'[dbo].[configuration]', N'U') IS NOT NULL THEN 1 ELSE 0 END AS bit) AS [is_exist];
