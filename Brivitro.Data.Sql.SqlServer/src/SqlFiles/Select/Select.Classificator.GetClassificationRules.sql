-- The rules of a classificator: for each mask it uses, the values its five field slots take.
SELECT r.[classificator_rule_id] AS [id],
    r.[classificator_id],
    r.[mask_name],
    r.[custom_field_1_value],
    r.[custom_field_2_value],
    r.[custom_field_3_value],
    r.[custom_field_4_value],
    r.[custom_field_5_value]
FROM [classificator_rules] r
WHERE r.[classificator_id] = @classificator_id
ORDER BY r.[mask_name], r.[classificator_rule_id];
