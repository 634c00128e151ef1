-- Keeps a column's profiling results in its profiling history.
INSERT INTO [columns_profiling_history] ([column_id], [profiling_date], [profiling_data_type], [row_count],
    [values_null_row_count], [values_empty_row_count], [values_distinct_row_count], [values_nondistinct_row_count],
    [values_default_row_count], [values_unique_values], [value_min], [value_max], [value_avg], [value_stddev], [value_var],
    [value_min_string], [value_max_string], [value_min_date], [value_max_date], [string_length_min], [string_length_max],
    [string_length_avg], [string_length_stddev], [string_length_var], [values_list_mode], [values_list_rows_count],
    [distribution_profiled_with_query_filter], [values_profiled_with_query_filter], [creation_date], [created_by],
    [last_modification_date], [modified_by])
VALUES (@columnId, ISNULL(@profilingDate, GETDATE()), @profilingDataType, @rowCount,
    @valuesNullRowCount, @valuesEmptyRowCount, @valuesDistinctRowCount, @valuesNondistinctRowCount,
    @valuesDefaultRowCount, @valuesUniqueValues, @valueMin, @valueMax, @valueAvg, @valueStddev, @valueVar,
    @valueMinString, @valueMaxString, @valueMinDate, @valueMaxDate, @stringLengthMin, @stringLengthMax,
    @stringLengthAvg, @stringLengthStddev, @stringLengthVar, @valuesListMode, @valuesListRowsCount,
    ISNULL(@distributionProfiledWithQueryFilter, 0), ISNULL(@valuesProfiledWithQueryFilter, 0), @creation_date, @created_by,
    @last_modification_date, @modified_by);
