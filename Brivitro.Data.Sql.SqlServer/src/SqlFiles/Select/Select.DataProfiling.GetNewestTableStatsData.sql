-- The newest row-count statistics kept for a table.
SELECT TOP (1) s.[table_id],
    s.[row_count],
    s.[stats_row_count_filtered] AS [row_count_filtered],
    s.[stats_source],
    s.[stats_where_filter],
    s.[creation_date],
    s.[last_modification_date],
    s.[last_query_datetime],
    s.[number_of_user_queries],
    s.[last_user_update],
    s.[number_of_user_updates],
    s.[last_load_time],
    s.[stats_datetime]
FROM [tables_stats] s
WHERE s.[table_id] = @tableId
ORDER BY s.[stats_datetime] DESC, s.[table_stat_id] DESC;
