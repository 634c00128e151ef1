-- Adds a rule to a classificator: the values its custom fields take for what a classification mask finds; the caller
-- reads its id afterwards.
INSERT INTO [classificator_rules] ([classificator_id], [mask_name], [custom_field_1_value], [custom_field_2_value],
    [custom_field_3_value], [custom_field_4_value], [custom_field_5_value], [created_by], [modified_by])
VALUES (@classificator_id, @mask_name, @custom_field_1_value, @custom_field_2_value,
    @custom_field_3_value, @custom_field_4_value, @custom_field_5_value, @created_by, @modified_by);
