-- How many links of the term @term_id to the object (and element, when one is given) there are.
SELECT COUNT(*)
FROM [glossary_mappings] gm
WHERE gm.[term_id] = @term_id
    AND gm.[object_type] = @object_type
    AND gm.[object_id] = @object_id
    AND (gm.[element_id] = @element_id OR (gm.[element_id] IS NULL AND @element_id IS NULL))
    AND ISNULL(gm.[element_type], N'') = ISNULL(@element_type, N'');
