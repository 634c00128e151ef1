-- The kinds of relationship between terms, each read both ways: as it is, and reversed (title and reverse title
-- swapped) unless it reads the same both ways.
SELECT x.[type_id], x.[title], x.[title_reverse], x.[is_symmetrical], x.[is_reverse], x.[creation_date], x.[created_by],
    x.[last_modification_date], x.[modified_by], x.[source_id]
FROM (
    SELECT rt.[type_id], rt.[title], rt.[title_reverse], rt.[is_symmetrical], CAST(0 AS bit) AS [is_reverse], rt.[creation_date],
        rt.[created_by], rt.[last_modification_date], rt.[modified_by], rt.[source_id]
    FROM [glossary_term_relationship_types] rt
    UNION ALL
    SELECT rt.[type_id], rt.[title_reverse], rt.[title], rt.[is_symmetrical], CAST(1 AS bit), rt.[creation_date],
        rt.[created_by], rt.[last_modification_date], rt.[modified_by], rt.[source_id]
    FROM [glossary_term_relationship_types] rt
    WHERE rt.[is_symmetrical] = 0
) x
ORDER BY x.[type_id], x.[is_reverse];
