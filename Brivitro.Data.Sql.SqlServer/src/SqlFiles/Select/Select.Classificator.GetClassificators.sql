-- The classificators, each with its five field slots: the custom field linked to the slot (and the repository column
-- that holds the field), its name, definition, class and the values that switch off profiling.
SELECT k.[classificator_id],
    k.[title],
    k.[display_name],
    k.[description],
    k.[description_plain],
    k.[description_search],
    k.[custom_field_1_id],
    k.[custom_field_1_name],
    k.[custom_field_1_definition],
    k.[custom_field_1_profiling_disabled] AS [custom_field_1_profiling_distribution_disabled],
    k.[custom_field_1_profiling_values_disabled],
    k.[custom_field_1_class_id],
    cf1.[field_name] AS [custom_field_1_field_name],
    k.[custom_field_2_id],
    k.[custom_field_2_name],
    k.[custom_field_2_definition],
    k.[custom_field_2_profiling_disabled] AS [custom_field_2_profiling_distribution_disabled],
    k.[custom_field_2_profiling_values_disabled],
    k.[custom_field_2_class_id],
    cf2.[field_name] AS [custom_field_2_field_name],
    k.[custom_field_3_id],
    k.[custom_field_3_name],
    k.[custom_field_3_definition],
    k.[custom_field_3_profiling_disabled] AS [custom_field_3_profiling_distribution_disabled],
    k.[custom_field_3_profiling_values_disabled],
    k.[custom_field_3_class_id],
    cf3.[field_name] AS [custom_field_3_field_name],
    k.[custom_field_4_id],
    k.[custom_field_4_name],
    k.[custom_field_4_definition],
    k.[custom_field_4_profiling_disabled] AS [custom_field_4_profiling_distribution_disabled],
    k.[custom_field_4_profiling_values_disabled],
    k.[custom_field_4_class_id],
    cf4.[field_name] AS [custom_field_4_field_name],
    k.[custom_field_5_id],
    k.[custom_field_5_name],
    k.[custom_field_5_definition],
    k.[custom_field_5_profiling_disabled] AS [custom_field_5_profiling_distribution_disabled],
    k.[custom_field_5_profiling_values_disabled],
    k.[custom_field_5_class_id],
    cf5.[field_name] AS [custom_field_5_field_name]
FROM [classificators] k
LEFT JOIN [custom_fields] cf1 ON cf1.[custom_field_id] = k.[custom_field_1_id]
LEFT JOIN [custom_fields] cf2 ON cf2.[custom_field_id] = k.[custom_field_2_id]
LEFT JOIN [custom_fields] cf3 ON cf3.[custom_field_id] = k.[custom_field_3_id]
LEFT JOIN [custom_fields] cf4 ON cf4.[custom_field_id] = k.[custom_field_4_id]
LEFT JOIN [custom_fields] cf5 ON cf5.[custom_field_id] = k.[custom_field_5_id]
ORDER BY k.[title], k.[classificator_id];
