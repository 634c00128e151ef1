-- Classification step 7: the columns (of the given parent kind, in the given documentations) that no earlier step found
-- and that hold no values in the classificator's custom fields, named like a column that an earlier step found or that
-- holds such values; each takes that column's values.
INSERT INTO #classification_results ([column_id], [found_by], [step_rank], [mask_name], [display_name], [field_1_value],
    [field_2_value], [field_3_value], [field_4_value], [field_5_value])
SELECT DISTINCT other.[column_id], 'OTHER_COLUMNS_WITH_SAME_NAME', 7, NULL, NULL,
    same.[value_1], same.[value_2], same.[value_3], same.[value_4], same.[value_5]
FROM (
    SELECT found.[name], {@CUSTOM_PARAMETER_CLAS_FIELD_VALUES_WITH_NULLS}
    FROM #classification_results clas
    INNER JOIN [columns] found ON found.[column_id] = clas.[column_id]
    WHERE {@CUSTOM_PARAMETER_CLAS_FIELD_VALUE_CONDITION}
    UNION
    SELECT col.[name], {@CUSTOM_PARAMETER_COL_CUSTOM_FIELDS_WITH_NULLS}
    FROM [columns] col
    WHERE col.[column_id] IN (SELECT [column_id] FROM [columns] WHERE {@CUSTOM_PARAMETER_FIELD_CONDITION})
        AND ISNULL(col.[status], 'A') <> 'D'
) same ([name], [value_1], [value_2], [value_3], [value_4], [value_5])
INNER JOIN [columns] other ON other.[name] = same.[name]
INNER JOIN {@CUSTOM_PARAMETER_COLUMN_PARENT_TABLE_NAME} parent
    ON parent.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME} = other.{@CUSTOM_PARAMETER_COLUMN_PARENT_FK_COLUMN_NAME}
INNER JOIN [databases] db ON db.[database_id] = parent.[database_id]
WHERE NOT EXISTS (SELECT 1 FROM #classification_results done WHERE done.[column_id] = other.[column_id])
    AND other.[column_id] NOT IN (SELECT [column_id] FROM [columns] WHERE {@CUSTOM_PARAMETER_FIELD_CONDITION})
    AND ISNULL(other.[status], 'A') <> 'D'
    AND ISNULL(parent.[status], 'A') <> 'D'
    {@CUSTOM_PARAMETER_DATABASES_IDS_CONDITION};
