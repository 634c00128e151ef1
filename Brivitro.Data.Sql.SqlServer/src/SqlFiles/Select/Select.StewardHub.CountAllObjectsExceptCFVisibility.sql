-- How many objects have no value in the custom field (its column is named by the caller), whether the field is
-- shown for their kind or not: tables and views, procedures, reports, glossary terms and lookups (deleted objects left out).
SELECT COUNT(*) AS [Value]
FROM (
SELECT 1 AS [one]
FROM [tables] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [procedures] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [reports] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [glossary_terms] o
WHERE ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
UNION ALL
SELECT 1 AS [one]
FROM [lookups] o
WHERE ISNULL(o.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') = ''
) o
