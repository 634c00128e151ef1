-- The filter that a table's row counts are taken with.
SELECT t.[stats_where_filter]
FROM [tables] t
WHERE t.[table_id] = @tableId;
