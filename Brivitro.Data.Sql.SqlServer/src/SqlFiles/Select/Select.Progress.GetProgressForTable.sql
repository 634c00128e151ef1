-- The progress of one table or view (@id): its documentation progress, as points earned of a total: a described part earns its point.
SELECT x.[object_points] + x.[columns_points] + x.[tr_fk_relations_points] + x.[tr_pk_relations_points] + x.[triggers_points] + x.[keys_points] AS [points],
    x.[total_object_points] + x.[total_columns_points] + x.[total_tr_fk_relations_points] + x.[total_tr_pk_relations_points] + x.[total_triggers_points] + x.[total_keys_points] AS [total],
    x.[object_points], x.[total_object_points], x.[columns_points], x.[total_columns_points], x.[tr_fk_relations_points], x.[total_tr_fk_relations_points], x.[tr_pk_relations_points], x.[total_tr_pk_relations_points],
    x.[triggers_points], x.[total_triggers_points], x.[keys_points], x.[total_keys_points], x.[parameters_points], x.[total_parameters_points],
    x.[approved_lookup_values_points], x.[total_approved_lookup_values_points], x.[review_lookup_values_points], x.[total_review_lookup_values_points], x.[lookup_rejected_values_points], x.[total_rejected_lookup_values_points]
FROM (
    SELECT CASE WHEN o.[description_plain] <> '' THEN 1 ELSE 0 END AS [object_points], 1 AS [total_object_points],
        (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D' AND c.[description] <> '') AS [columns_points],
            (SELECT COUNT(*) FROM [columns] c WHERE c.[table_id] = o.[table_id] AND ISNULL(c.[status], 'A') <> 'D') AS [total_columns_points],
        (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[fk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D' AND r.[description] <> '') AS [tr_fk_relations_points],
            (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[fk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D') AS [total_tr_fk_relations_points],
        (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[pk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D' AND r.[description] <> '') AS [tr_pk_relations_points],
            (SELECT COUNT(*) FROM [tables_relations] r WHERE r.[pk_table_id] = o.[table_id] AND ISNULL(r.[status], 'A') <> 'D') AS [total_tr_pk_relations_points],
        (SELECT COUNT(*) FROM [triggers] tr WHERE tr.[table_id] = o.[table_id] AND ISNULL(tr.[status], 'A') <> 'D' AND tr.[description] <> '') AS [triggers_points],
            (SELECT COUNT(*) FROM [triggers] tr WHERE tr.[table_id] = o.[table_id] AND ISNULL(tr.[status], 'A') <> 'D') AS [total_triggers_points],
        (SELECT COUNT(*) FROM [unique_constraints] k WHERE k.[table_id] = o.[table_id] AND ISNULL(k.[status], 'A') <> 'D' AND k.[description] <> '') AS [keys_points],
            (SELECT COUNT(*) FROM [unique_constraints] k WHERE k.[table_id] = o.[table_id] AND ISNULL(k.[status], 'A') <> 'D') AS [total_keys_points],
        0 AS [parameters_points],
            0 AS [total_parameters_points],
        0 AS [approved_lookup_values_points],
            0 AS [total_approved_lookup_values_points],
        0 AS [review_lookup_values_points],
            0 AS [total_review_lookup_values_points],
        0 AS [lookup_rejected_values_points],
            0 AS [total_rejected_lookup_values_points]
    FROM [tables] o
    WHERE o.[table_id] = @id
        AND ISNULL(o.[status], 'A') <> 'D'
) x
