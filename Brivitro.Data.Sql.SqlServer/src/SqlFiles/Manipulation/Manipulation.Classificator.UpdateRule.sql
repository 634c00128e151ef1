-- Saves the values of a classification rule.
UPDATE [classificator_rules]
SET [custom_field_1_value] = @custom_field_1_value,
    [custom_field_2_value] = @custom_field_2_value,
    [custom_field_3_value] = @custom_field_3_value,
    [custom_field_4_value] = @custom_field_4_value,
    [custom_field_5_value] = @custom_field_5_value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [classificator_rule_id] = @id;
