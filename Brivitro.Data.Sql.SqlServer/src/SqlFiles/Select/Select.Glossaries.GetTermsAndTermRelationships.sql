-- The terms other than @term_id (only the term @term_id_filter when it is given), with their glossary and type, each
-- with its relationship with the term @term_id either way round when it has one (a row for each relationship), and
-- the terms' custom fields. The relationship's title is read from the term @term_id.
SELECT gt.[term_id] AS [id],
    gt.[term_id],
    N'TERM' AS [object_type],
    gt.[parent_id],
    gt.[type_id],
    gt.[title],
    gt.[description],
    gt.[description_plain],
    gt.[workflow_status_id],
    d.[database_id],
    d.[class] AS [database_class],
    d.[title] AS [database_title],
    d.[type] AS [database_type],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    tt.[icon_id] AS [type_icon_id],
    ISNULL(tt.[sort], 0) AS [type_sort],
    tt.[title] AS [type_title],
    CAST(CASE WHEN r.[relationship_id] IS NULL THEN 0 ELSE 1 END AS bit) AS [is_selected],
    r.[relationship_id],
    r.[source_term_id] AS [relationship_source_term_id],
    r.[destination_term_id] AS [relationship_destination_term_id],
    r.[type_id] AS [relationship_type_id],
    r.[description] AS [relationship_description],
    CASE WHEN r.[source_term_id] = @term_id THEN rt.[title] ELSE rt.[title_reverse] END AS [relationship_title],
    gt.[title] AS [relationship_related_term_title]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [glossary_terms] gt
INNER JOIN [databases] d ON d.[database_id] = gt.[database_id]
LEFT JOIN [glossary_term_types] tt ON tt.[term_type_id] = gt.[type_id]
LEFT JOIN [glossary_term_relationships] r ON (r.[source_term_id] = @term_id AND r.[destination_term_id] = gt.[term_id])
    OR (r.[destination_term_id] = @term_id AND r.[source_term_id] = gt.[term_id])
LEFT JOIN [glossary_term_relationship_types] rt ON rt.[type_id] = r.[type_id]
WHERE (@term_id IS NULL OR gt.[term_id] <> @term_id)
    AND (@term_id_filter IS NULL OR gt.[term_id] = @term_id_filter);
