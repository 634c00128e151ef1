-- Saves the values section of a column's profiling as the caller has cleared it; the values no longer count as profiled
-- with the table's filter.
UPDATE [columns]
SET [values_list_mode] = @valuesListMode,
    [values_list_rows_count] = @valuesListRowsCount,
    [values_unique_values] = @valuesUniqueValues,
    [value_min] = @valueMin,
    [value_max] = @valueMax,
    [value_avg] = @valueAvg,
    [value_stddev] = @valueStddev,
    [value_var] = @valueVar,
    [value_min_string] = @valueMinString,
    [value_max_string] = @valueMaxString,
    [value_min_date] = @valueMinDate,
    [value_max_date] = @valueMaxDate,
    [string_length_min] = @stringLengthMin,
    [string_length_max] = @stringLengthMax,
    [string_length_avg] = @stringLengthAvg,
    [string_length_stddev] = @stringLengthStddev,
    [string_length_var] = @stringLengthVar,
    [values_profiled_with_query_filter] = ISNULL(@valuesProfiledWithQueryFilter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @columnId;
