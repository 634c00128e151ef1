-- The profiling results kept on the columns (not deleted) of the given tables, with the columns' custom fields.
SELECT c.[table_id],
    c.[column_id],
    c.[profiling_data_type],
    c.[profiling_date],
    c.[refresh_at_import],
    c.[row_count],
    c.[string_length_avg],
    c.[string_length_max],
    c.[string_length_min],
    c.[string_length_stddev],
    c.[string_length_var],
    c.[value_avg],
    c.[value_max],
    c.[value_min],
    c.[value_stddev],
    c.[value_var],
    c.[value_max_date],
    c.[value_min_date],
    c.[value_max_string],
    c.[value_min_string],
    c.[values_default_row_count],
    c.[values_distinct_row_count],
    c.[values_empty_row_count],
    c.[values_list_mode],
    c.[values_list_rows_count],
    c.[values_nondistinct_row_count],
    c.[values_null_row_count],
    c.[values_unique_values],
    c.[values_profiled_with_query_filter],
    c.[distribution_profiled_with_query_filter]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] c
WHERE c.[table_id] IN ({@CUSTOM_PARAMETER_TABLES_IDS})
    AND ISNULL(c.[status], 'A') <> 'D'
ORDER BY c.[table_id], c.[ordinal_position], c.[column_id];
