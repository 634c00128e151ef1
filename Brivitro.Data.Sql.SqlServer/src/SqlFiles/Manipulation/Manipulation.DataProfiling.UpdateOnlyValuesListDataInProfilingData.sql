-- Saves how a column's list of most common values was taken (its mode and row count) and whether with the table's
-- filter; the other results stay.
UPDATE [columns]
SET [values_list_mode] = @values_list_mode,
    [values_list_rows_count] = @values_list_rows_count,
    [values_profiled_with_query_filter] = ISNULL(@valuesProfiledWithQueryFilter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @columnId;
