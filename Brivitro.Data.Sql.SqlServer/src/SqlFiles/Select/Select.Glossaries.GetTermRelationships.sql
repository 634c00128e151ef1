-- The relationships of the term @term_id with other terms, either way round: the relationship's title as read from
-- this term (the kind's title, or its reverse title when this term is the destination), the related term and both
-- terms' types.
SELECT r.[relationship_id],
    r.[type_id] AS [relationship_type_id],
    r.[source_term_id],
    r.[destination_term_id],
    r.[description],
    CASE WHEN r.[source_term_id] = @term_id THEN rt.[title] ELSE rt.[title_reverse] END AS [relationship_title],
    rel.[term_id] AS [related_term_id],
    rel.[title] AS [related_term_title],
    relt.[title] AS [related_term_type],
    ISNULL(relt.[sort], 0) AS [related_term_type_sort],
    cur.[title] AS [current_term_title],
    curt.[title] AS [current_term_type]
FROM [glossary_term_relationships] r
INNER JOIN [glossary_term_relationship_types] rt ON rt.[type_id] = r.[type_id]
INNER JOIN [glossary_terms] cur ON cur.[term_id] = @term_id
INNER JOIN [glossary_terms] rel ON rel.[term_id] = CASE WHEN r.[source_term_id] = @term_id THEN r.[destination_term_id] ELSE r.[source_term_id] END
LEFT JOIN [glossary_term_types] curt ON curt.[term_type_id] = cur.[type_id]
LEFT JOIN [glossary_term_types] relt ON relt.[term_type_id] = rel.[type_id]
WHERE r.[source_term_id] = @term_id OR r.[destination_term_id] = @term_id;
