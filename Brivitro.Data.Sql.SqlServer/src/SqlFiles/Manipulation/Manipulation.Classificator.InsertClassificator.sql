-- Adds a classificator with the names, definitions and custom field classes of its five field slots; the caller reads its
-- id afterwards.
INSERT INTO [classificators] ([title], [display_name], [description], [description_plain], [description_search],
    [custom_field_1_name], [custom_field_2_name], [custom_field_3_name], [custom_field_4_name], [custom_field_5_name],
    [custom_field_1_definition], [custom_field_2_definition], [custom_field_3_definition], [custom_field_4_definition],
    [custom_field_5_definition], [custom_field_1_class_id], [custom_field_2_class_id], [custom_field_3_class_id],
    [custom_field_4_class_id], [custom_field_5_class_id], [created_by], [modified_by])
VALUES (@title, @display_name, @description, @description_plain, @description_search,
    @custom_field_1_name, @custom_field_2_name, @custom_field_3_name, @custom_field_4_name, @custom_field_5_name,
    @custom_field_1_definition, @custom_field_2_definition, @custom_field_3_definition, @custom_field_4_definition,
    @custom_field_5_definition, @custom_field_1_class_id, @custom_field_2_class_id, @custom_field_3_class_id,
    @custom_field_4_class_id, @custom_field_5_class_id, @created_by, @modified_by);
