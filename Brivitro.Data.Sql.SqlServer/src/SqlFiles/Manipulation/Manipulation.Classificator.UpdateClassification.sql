-- Links a classificator's five field slots to their custom fields.
UPDATE [classificators]
SET [custom_field_1_id] = @custom_field_1_id,
    [custom_field_2_id] = @custom_field_2_id,
    [custom_field_3_id] = @custom_field_3_id,
    [custom_field_4_id] = @custom_field_4_id,
    [custom_field_5_id] = @custom_field_5_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [classificator_id] = @classificator_id;
