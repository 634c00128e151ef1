-- Saves the filter that a table's row counts are taken with.
UPDATE [tables]
SET [stats_where_filter] = @stats_where_filter
WHERE [table_id] = @table_id;
