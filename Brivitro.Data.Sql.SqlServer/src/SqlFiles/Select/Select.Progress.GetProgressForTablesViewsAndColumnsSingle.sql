-- The tables-and-columns progress of each table or view of the types listed, one row an object.
SELECT x.[id], x.[object_type],
    x.[object_points] + x.[columns_points] AS [points],
    x.[total_object_points] + x.[total_columns_points] AS [total],
    x.[object_points], x.[total_object_points], x.[columns_points], x.[total_columns_points], x.[tr_fk_relations_points], x.[total_tr_fk_relations_points], x.[tr_pk_relations_points], x.[total_tr_pk_relations_points],
    x.[triggers_points], x.[total_triggers_points], x.[keys_points], x.[total_keys_points], x.[parameters_points], x.[total_parameters_points],
    x.[approved_lookup_values_points], x.[total_approved_lookup_values_points], x.[review_lookup_values_points], x.[total_review_lookup_values_points], x.[lookup_rejected_values_points], x.[total_rejected_lookup_values_points]
FROM (
    SELECT o.[table_id] AS [id], o.[object_type] AS [object_type],
        CASE WHEN o.[description_plain] <> '' THEN 1 ELSE 0 END AS [object_points], 1 AS [total_object_points],
        (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D' AND c.[description] <> '') AS [columns_points],
            (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D') AS [total_columns_points],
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
    FROM [tables] o
    WHERE o.[object_type] IN ({@CUSTOM_PARAMETER_OBJECT_TYPES})
        AND ISNULL(o.[status], 'A') <> 'D'
) x
