-- Saves the values section of a column's profiling (the values list, unique values, minimum, maximum, averages and text
-- lengths) with its date, data type and row count, and whether the values were profiled with the table's filter; the
-- null, empty and distinct counts stay.
UPDATE [columns]
SET [profiling_date] = @profilingDate,
    [profiling_data_type] = @profilingDataType,
    [row_count] = @rowCount,
    [values_list_mode] = @valuesListMode,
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
    [values_profiled_with_query_filter] = ISNULL(@ValuesProfiledWithQueryFilter, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @columnId;
