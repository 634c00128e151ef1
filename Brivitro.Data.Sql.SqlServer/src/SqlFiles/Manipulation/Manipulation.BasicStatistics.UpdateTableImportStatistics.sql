-- Saves the row count, query and update figures an import reads for a table of the documentation.
UPDATE [tables]
SET [stats_source] = @STATS_SOURCE,
    [stats_row_count] = @STATS_ROW_COUNT,
    [stats_row_count_filtered] = @STATS_ROW_COUNT_FILTERED,
    [stats_datetime] = @STATS_DATETIME,
    [stats_where_filter] = @STATS_WHERE_FILTER,
    [last_query_datetime] = @LAST_QUERY_DATETIME,
    [number_of_user_queries] = @NUMBER_OF_USER_QUERIES,
    [last_user_update] = @LAST_USER_UPDATE,
    [number_of_user_updates] = @NUMBER_OF_USER_UPDATES,
    [last_load_time] = @LAST_LOAD_TIME
WHERE [table_id] = @TABLE_ID
    AND [database_id] = @DATABASE_ID;
