-- Saves, for each of a classificator's five field slots, the values that switch off profiling of a column's distribution
-- and of its values.
UPDATE [classificators]
SET [custom_field_1_profiling_disabled] = @custom_field_1_profiling_distribution_disabled,
    [custom_field_2_profiling_disabled] = @custom_field_2_profiling_distribution_disabled,
    [custom_field_3_profiling_disabled] = @custom_field_3_profiling_distribution_disabled,
    [custom_field_4_profiling_disabled] = @custom_field_4_profiling_distribution_disabled,
    [custom_field_5_profiling_disabled] = @custom_field_5_profiling_distribution_disabled,
    [custom_field_1_profiling_values_disabled] = @custom_field_1_profiling_values_disabled,
    [custom_field_2_profiling_values_disabled] = @custom_field_2_profiling_values_disabled,
    [custom_field_3_profiling_values_disabled] = @custom_field_3_profiling_values_disabled,
    [custom_field_4_profiling_values_disabled] = @custom_field_4_profiling_values_disabled,
    [custom_field_5_profiling_values_disabled] = @custom_field_5_profiling_values_disabled,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [classificator_id] = @classificator_id;
