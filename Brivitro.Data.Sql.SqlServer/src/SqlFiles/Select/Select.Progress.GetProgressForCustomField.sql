-- The progress of every object of the kinds the caller asks for: the caller puts in, each after UNION ALL, the
-- progress of the tables and views, the procedures and the reports of the types asked for; only the custom field that the caller names counts as documentation (for the kinds of objects it is shown for).
SELECT CAST(NULL AS int) AS [id], CAST(NULL AS nvarchar(50)) AS [object_type],
    CAST(NULL AS int) AS [points], CAST(NULL AS int) AS [total],
    CAST(NULL AS int) AS [object_points], CAST(NULL AS int) AS [total_object_points],
    CAST(NULL AS int) AS [columns_points], CAST(NULL AS int) AS [total_columns_points],
    CAST(NULL AS int) AS [tr_fk_relations_points], CAST(NULL AS int) AS [total_tr_fk_relations_points],
    CAST(NULL AS int) AS [tr_pk_relations_points], CAST(NULL AS int) AS [total_tr_pk_relations_points],
    CAST(NULL AS int) AS [triggers_points], CAST(NULL AS int) AS [total_triggers_points],
    CAST(NULL AS int) AS [keys_points], CAST(NULL AS int) AS [total_keys_points],
    CAST(NULL AS int) AS [parameters_points], CAST(NULL AS int) AS [total_parameters_points],
    CAST(NULL AS int) AS [approved_lookup_values_points], CAST(NULL AS int) AS [total_approved_lookup_values_points],
    CAST(NULL AS int) AS [review_lookup_values_points], CAST(NULL AS int) AS [total_review_lookup_values_points],
    CAST(NULL AS int) AS [lookup_rejected_values_points], CAST(NULL AS int) AS [total_rejected_lookup_values_points]
WHERE 1 = 0
{@CUSTOM_PARAMETER_OBJECTS_SCRIPTS}
