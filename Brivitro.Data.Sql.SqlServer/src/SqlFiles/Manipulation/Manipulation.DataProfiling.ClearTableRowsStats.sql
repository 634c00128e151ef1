-- Clears a table's row counts and when and where they were taken.
UPDATE [tables]
SET [stats_datetime] = NULL,
    [stats_row_count] = NULL,
    [stats_row_count_filtered] = NULL,
    [stats_source] = NULL,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_id] = @tableId;
