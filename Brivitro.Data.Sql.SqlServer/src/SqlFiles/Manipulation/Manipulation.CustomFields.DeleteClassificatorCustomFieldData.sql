-- Takes the custom field @custom_field_id out of the classifications that use it: the slot that names it is emptied,
-- in the classifications and in their rules' values.
UPDATE r SET [custom_field_1_value] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [classificator_rules] r INNER JOIN [classificators] c ON c.[classificator_id] = r.[classificator_id]
WHERE c.[custom_field_1_id] = @custom_field_id;
UPDATE [classificators]
SET [custom_field_1_id] = NULL, [custom_field_1_name] = NULL, [custom_field_1_class_id] = NULL,
    [custom_field_1_definition] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
WHERE [custom_field_1_id] = @custom_field_id;
UPDATE r SET [custom_field_2_value] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [classificator_rules] r INNER JOIN [classificators] c ON c.[classificator_id] = r.[classificator_id]
WHERE c.[custom_field_2_id] = @custom_field_id;
UPDATE [classificators]
SET [custom_field_2_id] = NULL, [custom_field_2_name] = NULL, [custom_field_2_class_id] = NULL,
    [custom_field_2_definition] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
WHERE [custom_field_2_id] = @custom_field_id;
UPDATE r SET [custom_field_3_value] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [classificator_rules] r INNER JOIN [classificators] c ON c.[classificator_id] = r.[classificator_id]
WHERE c.[custom_field_3_id] = @custom_field_id;
UPDATE [classificators]
SET [custom_field_3_id] = NULL, [custom_field_3_name] = NULL, [custom_field_3_class_id] = NULL,
    [custom_field_3_definition] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
WHERE [custom_field_3_id] = @custom_field_id;
UPDATE r SET [custom_field_4_value] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [classificator_rules] r INNER JOIN [classificators] c ON c.[classificator_id] = r.[classificator_id]
WHERE c.[custom_field_4_id] = @custom_field_id;
UPDATE [classificators]
SET [custom_field_4_id] = NULL, [custom_field_4_name] = NULL, [custom_field_4_class_id] = NULL,
    [custom_field_4_definition] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
WHERE [custom_field_4_id] = @custom_field_id;
UPDATE r SET [custom_field_5_value] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
FROM [classificator_rules] r INNER JOIN [classificators] c ON c.[classificator_id] = r.[classificator_id]
WHERE c.[custom_field_5_id] = @custom_field_id;
UPDATE [classificators]
SET [custom_field_5_id] = NULL, [custom_field_5_name] = NULL, [custom_field_5_class_id] = NULL,
    [custom_field_5_definition] = NULL, [modified_by] = @modified_by, [last_modification_date] = GETDATE()
WHERE [custom_field_5_id] = @custom_field_id;
