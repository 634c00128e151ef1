-- Classification step 3: the columns (of the given parent kind, in the given documentations) linked to a glossary term
-- that holds values in the classificator's custom fields; each takes the term's values.
INSERT INTO #classification_results ([column_id], [found_by], [step_rank], [mask_name], [display_name], [field_1_value],
    [field_2_value], [field_3_value], [field_4_value], [field_5_value])
SELECT DISTINCT col.[column_id], 'TERM_CLASSIFICATION', 3, NULL, {@CUSTOM_PARAMETER_TERM_CUSTOM_FIELDS},
    {@CUSTOM_PARAMETER_TERM_CUSTOM_FIELDS_WITH_NULLS}
FROM [glossary_terms] term
INNER JOIN [glossary_mappings] gm ON gm.[term_id] = term.[term_id] AND gm.[element_type] = 'COLUMN'
INNER JOIN [columns] col ON col.[column_id] = gm.[element_id]
INNER JOIN {@CUSTOM_PARAMETER_COLUMN_PARENT_TABLE_NAME} parent
    ON parent.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME} = col.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME}
INNER JOIN [databases] db ON db.[database_id] = parent.[database_id]
WHERE {@CUSTOM_PARAMETER_TERM_FIELD_CONDITION}
    AND ISNULL(col.[status], 'A') <> 'D'
    AND ISNULL(parent.[status], 'A') <> 'D'
    {@CUSTOM_PARAMETER_DATABASES_IDS_CONDITION};
