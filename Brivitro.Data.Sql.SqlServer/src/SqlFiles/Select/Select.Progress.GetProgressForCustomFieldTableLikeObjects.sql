-- The progress of each table or view of the types listed, one row an object; joined to the other kinds with UNION ALL
-- by the caller; only the custom field that the caller names counts as documentation (for the kinds of objects it is shown for).
SELECT x.[id], x.[object_type],
    x.[object_points] + x.[columns_points] + x.[tr_fk_relations_points] + x.[tr_pk_relations_points] + x.[triggers_points] + x.[keys_points] AS [points],
    x.[total_object_points] + x.[total_columns_points] + x.[total_tr_fk_relations_points] + x.[total_tr_pk_relations_points] + x.[total_triggers_points] + x.[total_keys_points] AS [total],
    x.[object_points], x.[total_object_points], x.[columns_points], x.[total_columns_points], x.[tr_fk_relations_points], x.[total_tr_fk_relations_points], x.[tr_pk_relations_points], x.[total_tr_pk_relations_points],
    x.[triggers_points], x.[total_triggers_points], x.[keys_points], x.[total_keys_points], x.[parameters_points], x.[total_parameters_points],
    x.[approved_lookup_values_points], x.[total_approved_lookup_values_points], x.[review_lookup_values_points], x.[total_review_lookup_values_points], x.[lookup_rejected_values_points], x.[total_rejected_lookup_values_points]
FROM (
    SELECT o.[table_id] AS [id], o.[object_type] AS [object_type],
        CASE WHEN o.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '' THEN 1 ELSE 0 END * v.[table] AS [object_points], v.[table] AS [total_object_points],
        (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D' AND c.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '') * v.[column] AS [columns_points],
            (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D') * v.[column] AS [total_columns_points],
        (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[fk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D' AND r.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '') * v.[relation] AS [tr_fk_relations_points],
            (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[fk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D') * v.[relation] AS [total_tr_fk_relations_points],
        (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[pk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D' AND r.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '') * v.[relation] AS [tr_pk_relations_points],
            (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[pk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D') * v.[relation] AS [total_tr_pk_relations_points],
        (SELECT COUNT(*) FROM [triggers] tr WHERE tr.[table_id] = o.[table_id] AND ISNULL(tr.[status], 'A') <> 'D' AND tr.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '') * v.[trigger] AS [triggers_points],
            (SELECT COUNT(*) FROM [triggers] tr WHERE tr.[table_id] = o.[table_id] AND ISNULL(tr.[status], 'A') <> 'D') * v.[trigger] AS [total_triggers_points],
        (SELECT COUNT(*) FROM [unique_constraints] k WHERE k.[table_id] = o.[table_id] AND ISNULL(k.[status], 'A') <> 'D' AND k.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '') * v.[key] AS [keys_points],
            (SELECT COUNT(*) FROM [unique_constraints] k WHERE k.[table_id] = o.[table_id] AND ISNULL(k.[status], 'A') <> 'D') * v.[key] AS [total_keys_points],
        0 AS [parameters_points],
            0 AS [total_parameters_points],
        0 AS [approved_lookup_values_points],
            0 AS [total_approved_lookup_values_points],
        0 AS [review_lookup_values_points],
            0 AS [total_review_lookup_values_points],
        0 AS [lookup_rejected_values_points],
            0 AS [total_rejected_lookup_values_points]
    FROM [tables] o
    CROSS JOIN (
        -- 1 for each kind of object the custom field is shown for
        SELECT ISNULL(MAX(CASE WHEN cf.[table_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [table],
            ISNULL(MAX(CASE WHEN cf.[column_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [column],
            ISNULL(MAX(CASE WHEN cf.[relation_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [relation],
            ISNULL(MAX(CASE WHEN cf.[trigger_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [trigger],
            ISNULL(MAX(CASE WHEN cf.[key_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [key],
            ISNULL(MAX(CASE WHEN cf.[procedure_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [procedure],
            ISNULL(MAX(CASE WHEN cf.[parameter_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [parameter],
            ISNULL(MAX(CASE WHEN cf.[report_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [report],
            ISNULL(MAX(CASE WHEN cf.[term_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [term],
            ISNULL(MAX(CASE WHEN cf.[lookup_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [lookup],
            ISNULL(MAX(CASE WHEN cf.[domain_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [domain],
            ISNULL(MAX(CASE WHEN cf.[area_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [area],
            ISNULL(MAX(CASE WHEN cf.[documentation_visibility] = 1 THEN 1 ELSE 0 END), 0) AS [documentation]
        FROM [custom_fields] cf
        WHERE cf.[field_name] = {@CUSTOM_PARAMETER_FIELD_NAME_TO_JOIN}
    ) v
    WHERE o.[object_type] IN ({@CUSTOM_PARAMETER_OBJECT_TYPES})
        AND ISNULL(o.[status], 'A') <> 'D'
) x
