-- The terms (only the term @term_id when it is given), each with its link to the object @object_id of @object_type and
-- its element (when one is given), or none, with the terms' custom fields.
SELECT gm.[mapping_id],
    gt.[term_id],
    gt.[title],
    @object_id AS [object_id],
    @object_type AS [object_type],
    @element_id AS [element_id],
    @element_type AS [element_type]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [glossary_terms] gt
LEFT JOIN [glossary_mappings] gm ON gm.[term_id] = gt.[term_id]
    AND gm.[object_id] = @object_id
    AND gm.[object_type] = @object_type
    AND (gm.[element_id] = @element_id OR (gm.[element_id] IS NULL AND @element_id IS NULL))
    AND ISNULL(gm.[element_type], N'') = ISNULL(@element_type, N'')
WHERE @term_id IS NULL OR gt.[term_id] = @term_id
ORDER BY gt.[title], gt.[term_id];
