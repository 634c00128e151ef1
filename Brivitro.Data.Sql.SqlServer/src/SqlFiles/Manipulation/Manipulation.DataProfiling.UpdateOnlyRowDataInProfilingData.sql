-- Saves the row counts of a column's profiling (all, null, empty, distinct and non-distinct rows) with its date, data
-- type and whether the distribution was profiled with the table's filter; the values section stays.
UPDATE [columns]
SET [profiling_date] = @profiling_date,
    [profiling_data_type] = @profilingDataType,
    [row_count] = @row_count,
    [values_null_row_count] = @values_null_row_count,
    [values_empty_row_count] = @values_empty_row_count,
    [values_distinct_row_count] = @values_distinct_row_count,
    [values_nondistinct_row_count] = @values_nondistinct_row_count,
    [distribution_profiled_with_query_filter] = ISNULL(@distributionProfiledWithQueryFilter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @columnId;
