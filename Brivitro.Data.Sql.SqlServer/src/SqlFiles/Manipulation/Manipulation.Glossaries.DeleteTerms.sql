-- Deletes the given terms: the caller's statements first move each deleted term's children up to its parent, then
-- the terms' links to objects, their relationships, their links to domains and areas and the terms go.
{@CUSTOM_PARAMETER_PARENT_QUERY}
DELETE FROM [glossary_mappings] WHERE [term_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [glossary_term_relationships]
WHERE [source_term_id] IN ({@CUSTOM_PARAMETER_IDS}) OR [destination_term_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [domain_links] WHERE [object_type] IN (N'TERM', N'GLOSSARY_TERMS') AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [area_links] WHERE [object_type] IN (N'TERM', N'GLOSSARY_TERMS') AND [object_id] IN ({@CUSTOM_PARAMETER_IDS});
DELETE FROM [glossary_terms] WHERE [term_id] IN ({@CUSTOM_PARAMETER_IDS});
