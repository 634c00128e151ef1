-- Saves the row counts of a column's profiling as the caller has cleared them; the distribution no longer counts as
-- profiled with the table's filter.
UPDATE [columns]
SET [row_count] = @row_count,
    [values_null_row_count] = @values_null_row_count,
    [values_empty_row_count] = @values_empty_row_count,
    [values_distinct_row_count] = @values_distinct_row_count,
    [values_nondistinct_row_count] = @values_nondistinct_row_count,
    [distribution_profiled_with_query_filter] = ISNULL(@distribution_profiled_with_query_filter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @columnId;
