-- Classification step 6: the columns (of the given parent kind, in the given documentations) whose description matches
-- a description pattern of a mask that a rule of the classificator uses; each takes the rule's values.
INSERT INTO #classification_results ([column_id], [found_by], [step_rank], [mask_name], [display_name], [field_1_value],
    [field_2_value], [field_3_value], [field_4_value], [field_5_value])
SELECT DISTINCT col.[column_id], 'COLUMN_DESCRIPTION', 6, rul.[mask_name], {@CUSTOM_PARAMETER_RUL_FIELD_VALUES},
    rul.[custom_field_1_value], rul.[custom_field_2_value], rul.[custom_field_3_value], rul.[custom_field_4_value],
    rul.[custom_field_5_value]
FROM [classificator_rules] rul
INNER JOIN [classificator_masks] msk ON msk.[mask_name] = rul.[mask_name]
INNER JOIN [columns] col ON col.[description] LIKE msk.[mask]
INNER JOIN {@CUSTOM_PARAMETER_COLUMN_PARENT_TABLE_NAME} parent
    ON parent.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME} = col.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME}
INNER JOIN [databases] db ON db.[database_id] = parent.[database_id]
WHERE rul.[classificator_id] = @classificator_id
    AND msk.[is_description] = 1
    AND (ISNULL(msk.[data_types], '') = '' OR EXISTS (SELECT 1 FROM STRING_SPLIT(msk.[data_types], ',') dt
        WHERE LTRIM(RTRIM(dt.[value])) = col.[datatype]))
    AND ISNULL(col.[status], 'A') <> 'D'
    AND ISNULL(parent.[status], 'A') <> 'D'
    {@CUSTOM_PARAMETER_DATABASES_IDS_CONDITION};
