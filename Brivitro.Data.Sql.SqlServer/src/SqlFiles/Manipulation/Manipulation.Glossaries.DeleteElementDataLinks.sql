-- Removes the terms' links to the given elements (columns or parameters) of @element_type.
DELETE FROM [glossary_mappings]
WHERE [element_type] = @element_type
    AND [element_id] IN ({@CUSTOM_PARAMETER_IDS});
