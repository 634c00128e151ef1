-- Saves a table's row counts as taken at the given time from the given source.
UPDATE [tables]
SET [stats_datetime] = @statsDatetime,
    [stats_row_count] = @statsRowCountTotal,
    [stats_row_count_filtered] = @statsRowCountFiltered,
    [stats_source] = @statsSource,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @tableId;
