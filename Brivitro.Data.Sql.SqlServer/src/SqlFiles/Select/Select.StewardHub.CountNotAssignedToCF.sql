-- How many objects the custom field (its column is named by the caller) is shown for but have no value in it:
-- tables and views, procedures, reports, glossary terms and lookups (deleted objects left out).
SELECT COUNT(*) AS [Value]
FROM (
SELECT 1 AS [one]
FROM [tables] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[table_visibility] = 1)
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [procedures] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[procedure_visibility] = 1)
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [reports] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[report_visibility] = 1)
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [glossary_terms] o
WHERE EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[term_visibility] = 1)
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [lookups] o
WHERE EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[lookup_visibility] = 1)
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
) o
