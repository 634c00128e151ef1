-- The terms of the glossary @database_id for its documentation, with their types and custom fields: those of the
-- available types, less the excluded types (none are excluded when @without_exclusions is set), and, with
-- @with_other, those of no known type.
SELECT gt.[term_id],
    gt.[database_id],
    gt.[parent_id],
    gt.[type_id],
    tt.[code] AS [type_code],
    tt.[title] AS [type_title],
    tt.[icon_id] AS [type_icon_id],
    ISNULL(tt.[sort], 0) AS [type_sort],
    gt.[title],
    gt.[description],
    gt.[description_plain],
    gt.[workflow_status_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [glossary_terms] gt
LEFT JOIN [glossary_term_types] tt ON tt.[term_type_id] = gt.[type_id]
WHERE gt.[database_id] = @database_id
    AND ((tt.[code] IN ({@CUSTOM_PARAMETER_AVAILABLE_TYPES})
            AND (@without_exclusions = 1 OR tt.[code] NOT IN ({@CUSTOM_PARAMETER_EXCLUDED_TYPES})))
        OR (@with_other = 1 AND (tt.[code] IS NULL OR tt.[code] NOT IN ({@CUSTOM_PARAMETER_AVAILABLE_TYPES}))))
ORDER BY ISNULL(tt.[sort], 0), gt.[title], gt.[term_id];
