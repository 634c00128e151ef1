-- The progress of one domain (@id): its documentation progress, as points earned of a total; only the custom field that the caller names counts as documentation (for the kinds of objects it is shown for).
SELECT x.[object_points] AS [points],
    x.[total_object_points] AS [total],
    x.[object_points], x.[total_object_points], x.[columns_points], x.[total_columns_points], x.[tr_fk_relations_points], x.[total_tr_fk_relations_points], x.[tr_pk_relations_points], x.[total_tr_pk_relations_points],
    x.[triggers_points], x.[total_triggers_points], x.[keys_points], x.[total_keys_points], x.[parameters_points], x.[total_parameters_points],
    x.[approved_lookup_values_points], x.[total_approved_lookup_values_points], x.[review_lookup_values_points], x.[total_review_lookup_values_points], x.[lookup_rejected_values_points], x.[total_rejected_lookup_values_points]
FROM (
    SELECT CASE WHEN o.{@CUSTOM_PARAMETER_CUSTOM_FIELD} <> '' THEN 1 ELSE 0 END * v.[domain] AS [object_points], v.[domain] AS [total_object_points],
        0 AS [columns_points],
            0 AS [total_columns_points],
        0 AS [tr_fk_relations_points],
            0 AS [total_tr_fk_relations_points],
        0 AS [tr_pk_relations_points],
            0 AS [total_tr_pk_relations_points],
        0 AS [triggers_points],
            0 AS [total_triggers_points],
        0 AS [keys_points],
            0 AS [total_keys_points],
        0 AS [parameters_points],
            0 AS [total_parameters_points],
        0 AS [approved_lookup_values_points],
            0 AS [total_approved_lookup_values_points],
        0 AS [review_lookup_values_points],
            0 AS [total_review_lookup_values_points],
        0 AS [lookup_rejected_values_points],
            0 AS [total_rejected_lookup_values_points]
    FROM [domains] o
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
    WHERE o.[domain_id] = @id
) x
