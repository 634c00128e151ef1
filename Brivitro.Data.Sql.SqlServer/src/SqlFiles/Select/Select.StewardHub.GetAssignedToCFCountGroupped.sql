-- One row for each object that has a value in the custom field (its column is named by the caller) where the field
-- is shown for its kind, as OBJECT_TYPE:DATABASE_ID; the caller counts the rows of each.
-- Tables and views, procedures, reports, glossary terms and lookups (deleted objects left out).
SELECT o.[object_type] + ':' + CAST(o.[database_id] AS nvarchar(20)) AS [Value]
FROM [tables] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[table_visibility] = 1)
    AND o.[{@CUSTOM_PARAMETER_FIELD_NAME}] <> ''
UNION ALL
SELECT o.[object_type] + ':' + CAST(o.[database_id] AS nvarchar(20)) AS [Value]
FROM [procedures] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[procedure_visibility] = 1)
    AND o.[{@CUSTOM_PARAMETER_FIELD_NAME}] <> ''
UNION ALL
SELECT o.[object_type] + ':' + CAST(o.[database_id] AS nvarchar(20)) AS [Value]
FROM [reports] o
WHERE ISNULL(o.[status], 'A') <> 'D'
    AND EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[report_visibility] = 1)
    AND o.[{@CUSTOM_PARAMETER_FIELD_NAME}] <> ''
UNION ALL
SELECT 'TERM' + ':' + CAST(o.[database_id] AS nvarchar(20)) AS [Value]
FROM [glossary_terms] o
WHERE EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[term_visibility] = 1)
    AND o.[{@CUSTOM_PARAMETER_FIELD_NAME}] <> ''
UNION ALL
SELECT 'LOOKUP' + ':' + CAST(o.[database_id] AS nvarchar(20)) AS [Value]
FROM [lookups] o
WHERE EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = '{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[lookup_visibility] = 1)
    AND o.[{@CUSTOM_PARAMETER_FIELD_NAME}] <> ''
