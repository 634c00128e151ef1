-- The newest row-count statistics kept for each table of a documentation.
SELECT s.[table_id],
    s.[row_count],
    s.[row_count_filtered],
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
FROM (
    SELECT ts.[table_id], ts.[row_count], ts.[stats_row_count_filtered] AS [row_count_filtered], ts.[stats_source],
        ts.[stats_where_filter], ts.[creation_date], ts.[last_modification_date], ts.[last_query_datetime],
        ts.[number_of_user_queries], ts.[last_user_update], ts.[number_of_user_updates], ts.[last_load_time],
        ts.[stats_datetime],
        ROW_NUMBER() OVER (PARTITION BY ts.[table_id] ORDER BY ts.[stats_datetime] DESC, ts.[table_stat_id] DESC) AS [newest]
    FROM [tables_stats] ts
    INNER JOIN [tables] t ON t.[table_id] = ts.[table_id]
    WHERE t.[database_id] = @databaseId
) s
WHERE s.[newest] = 1
ORDER BY s.[table_id];
