-- Clears the row counts of the given columns' profiling (the values passed are empty).
UPDATE [columns]
SET [row_count] = @row_count,
    [values_null_row_count] = @values_null_row_count,
    [values_empty_row_count] = @values_empty_row_count,
    [values_distinct_row_count] = @values_distinct_row_count,
    [values_nondistinct_row_count] = @values_nondistinct_row_count,
    [distribution_profiled_with_query_filter] = ISNULL(@distribution_profiled_with_query_filter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] IN ({@CUSTOM_PARAMETER_IDS});
