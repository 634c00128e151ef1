-- Objects and their elements whose name, title, description or definition holds @word (case ignored, the
-- wildcards of @word escaped with \), or whose custom fields match (the columns and conditions the caller adds for
-- them; with @custom_fields_only only these count). Limited to the documentations and domains listed (NULL: all)
-- and to the object types listed. The searched row is [current] in each part.
-- tables, views and the other objects of the tables
SELECT [current].[database_id] AS [documentation_id], [current].[table_id] AS [object_id], [current].[object_type] AS [object_type],
        CAST(NULL AS int) AS [element_id], CAST(NULL AS nvarchar(50)) AS [element_type],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_name],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [tables] AS [current]
WHERE ISNULL([current].[status], 'A') <> 'D'
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = [current].[database_id])
                OR (dl.[object_type] = [current].[object_type] AND dl.[object_id] = [current].[table_id]))))
    AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION})
UNION ALL
-- their columns
SELECT t.[database_id] AS [documentation_id], t.[table_id] AS [object_id], t.[object_type] AS [object_type],
        [current].[column_id] AS [element_id], 'COLUMN' AS [element_type],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_name],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        0 AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [columns] AS [current]
INNER JOIN [tables] t ON t.[table_id] = [current].[table_id]
WHERE ISNULL([current].[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D'
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR t.[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = t.[database_id])
                OR (dl.[object_type] = t.[object_type] AND dl.[object_id] = t.[table_id]))))
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION})
UNION ALL
-- procedures, functions and the other objects of the procedures
SELECT [current].[database_id] AS [documentation_id], [current].[procedure_id] AS [object_id], [current].[object_type] AS [object_type],
        CAST(NULL AS int) AS [element_id], CAST(NULL AS nvarchar(50)) AS [element_type],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_name],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [procedures] AS [current]
WHERE ISNULL([current].[status], 'A') <> 'D'
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = [current].[database_id])
                OR (dl.[object_type] = [current].[object_type] AND dl.[object_id] = [current].[procedure_id]))))
    AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION})
UNION ALL
-- their parameters
SELECT p.[database_id] AS [documentation_id], p.[procedure_id] AS [object_id], p.[object_type] AS [object_type],
        [current].[parameter_id] AS [element_id], 'PARAMETER' AS [element_type],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_name],
        0 AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        0 AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [parameters] AS [current]
INNER JOIN [procedures] p ON p.[procedure_id] = [current].[procedure_id]
WHERE ISNULL([current].[status], 'A') <> 'D' AND ISNULL(p.[status], 'A') <> 'D'
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR p.[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = p.[database_id])
                OR (dl.[object_type] = p.[object_type] AND dl.[object_id] = p.[procedure_id]))))
    AND p.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION})
UNION ALL
-- reports, dashboards and the other objects of the reports
SELECT [current].[database_id] AS [documentation_id], [current].[report_id] AS [object_id], [current].[object_type] AS [object_type],
        CAST(NULL AS int) AS [element_id], CAST(NULL AS nvarchar(50)) AS [element_type],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_name],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [reports] AS [current]
WHERE ISNULL([current].[status], 'A') <> 'D'
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = [current].[database_id])
                OR (dl.[object_type] = [current].[object_type] AND dl.[object_id] = [current].[report_id]))))
    AND [current].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[name]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[definition]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION})
UNION ALL
-- glossary terms
SELECT [current].[database_id] AS [documentation_id], [current].[term_id] AS [object_id], CAST('TERM' AS nvarchar(50)) AS [object_type],
        CAST(NULL AS int) AS [element_id], CAST(NULL AS nvarchar(50)) AS [element_type],
        0 AS [found_in_name],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_title],
        CASE WHEN @custom_fields_only = 0 AND LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' THEN 1 ELSE 0 END AS [found_in_description],
        0 AS [found_in_definition]
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_COLUMNS}
FROM [glossary_terms] AS [current]
WHERE 1 = 1
    AND (COALESCE({@CUSTOM_PARAMETER_DOCUMENTATIONS}, CAST(NULL AS int)) IS NULL OR [current].[database_id] IN ({@CUSTOM_PARAMETER_DOCUMENTATIONS}))
    AND (COALESCE({@CUSTOM_PARAMETER_DOMAINS}, CAST(NULL AS int)) IS NULL OR EXISTS (
        SELECT 1 FROM [domain_links] dl
        WHERE dl.[domain_id] IN ({@CUSTOM_PARAMETER_DOMAINS})
            AND ((dl.[object_type] IN ('DATABASE', 'GLOSSARY') AND dl.[object_id] = [current].[database_id])
                OR (dl.[object_type] = 'GLOSSARY_TERMS' AND dl.[object_id] = [current].[term_id]))))
    AND CAST('TERM' AS nvarchar(50)) IN ({@CUSTOM_PARAMETER_TYPES})
    AND ((@custom_fields_only = 0 AND (LOWER([current].[title]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\' OR LOWER([current].[description_plain]) LIKE '%' + LOWER(@word) + '%' ESCAPE '\'))
        {@CUSTOM_PARAMETER_CUSTOM_FIELDS_CONDITION});
