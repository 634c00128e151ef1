-- Rebuilds the keywords of the repository: the names and titles of the tables and views, their columns, the
-- procedures, the reports, their fields and the glossary terms (lower case, deleted objects left out), and for the
-- explorer how many objects of each kind each keyword and each name belongs to.
DELETE FROM [object_keywords];

INSERT INTO [object_keywords] ([database_id], [object_type], [object_id], [keyword], [words], [type], [creation_date])
SELECT k.[database_id], k.[object_type], k.[object_id], k.[keyword],
    LEN(k.[keyword]) - LEN(REPLACE(k.[keyword], ' ', '')) + 1, k.[type], GETDATE()
FROM (
    SELECT o.[database_id], o.[object_type], o.[object_id], LEFT(LOWER(LTRIM(RTRIM(o.[text]))), 200) AS [keyword], o.[type]
    FROM (
        SELECT t.[database_id], LEFT(t.[object_type], 100) AS [object_type], t.[table_id] AS [object_id], t.[name] AS [text], 'NAME' AS [type]
        FROM [tables] t WHERE ISNULL(t.[status], 'A') <> 'D'
        UNION ALL
        SELECT t.[database_id], LEFT(t.[object_type], 100), t.[table_id], t.[title], 'TITLE'
        FROM [tables] t WHERE ISNULL(t.[status], 'A') <> 'D'
        UNION ALL
        SELECT t.[database_id], 'COLUMN', c.[column_id], c.[name], 'NAME'
        FROM [columns] c INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
        WHERE ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D'
        UNION ALL
        SELECT t.[database_id], 'COLUMN', c.[column_id], c.[title], 'TITLE'
        FROM [columns] c INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
        WHERE ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D'
        UNION ALL
        SELECT p.[database_id], LEFT(p.[object_type], 100), p.[procedure_id], p.[name], 'NAME'
        FROM [procedures] p WHERE ISNULL(p.[status], 'A') <> 'D'
        UNION ALL
        SELECT p.[database_id], LEFT(p.[object_type], 100), p.[procedure_id], p.[title], 'TITLE'
        FROM [procedures] p WHERE ISNULL(p.[status], 'A') <> 'D'
        UNION ALL
        SELECT r.[database_id], LEFT(r.[object_type], 100), r.[report_id], r.[name], 'NAME'
        FROM [reports] r WHERE ISNULL(r.[status], 'A') <> 'D'
        UNION ALL
        SELECT r.[database_id], LEFT(r.[object_type], 100), r.[report_id], r.[title], 'TITLE'
        FROM [reports] r WHERE ISNULL(r.[status], 'A') <> 'D'
        UNION ALL
        SELECT r.[database_id], 'REPORT_FIELD', c.[column_id], c.[name], 'NAME'
        FROM [columns] c INNER JOIN [reports] r ON r.[report_id] = c.[report_id]
        WHERE ISNULL(c.[status], 'A') <> 'D' AND ISNULL(r.[status], 'A') <> 'D'
        UNION ALL
        SELECT r.[database_id], 'REPORT_FIELD', c.[column_id], c.[title], 'TITLE'
        FROM [columns] c INNER JOIN [reports] r ON r.[report_id] = c.[report_id]
        WHERE ISNULL(c.[status], 'A') <> 'D' AND ISNULL(r.[status], 'A') <> 'D'
        UNION ALL
        SELECT g.[database_id], 'TERM', g.[term_id], g.[title], 'TITLE'
        FROM [glossary_terms] g
    ) o
    WHERE o.[object_type] IS NOT NULL AND LTRIM(RTRIM(o.[text])) <> ''
) k
GROUP BY k.[database_id], k.[object_type], k.[object_id], k.[keyword], k.[type];

DELETE FROM [explorer_keywords];

INSERT INTO [explorer_keywords] ([keyword], [tables], [columns], [reports], [report_fields], [terms], [objects], [words],
    [keywords], [keyword_extensions], [hide], [creation_date])
SELECT k.[keyword],
    COUNT(DISTINCT CASE WHEN k.[class] = 'TABLE' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'COLUMN' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'REPORT' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'REPORT_FIELD' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'TERM' THEN k.[object_id] END),
    COUNT(DISTINCT k.[object_type] + ':' + CAST(k.[object_id] AS nvarchar(20))),
    MAX(k.[words]),
    COUNT(*),
    0,
    0,
    GETDATE()
FROM (
    -- each keyword row with the kind of its object
    SELECT ok.[keyword], ok.[object_type], ok.[object_id], ok.[words], ok.[type],
        CASE
            WHEN ok.[object_type] IN ('COLUMN', 'REPORT_FIELD', 'TERM') THEN ok.[object_type]
            WHEN EXISTS (SELECT 1 FROM [tables] t WHERE t.[table_id] = ok.[object_id] AND t.[object_type] = ok.[object_type]) THEN 'TABLE'
            WHEN EXISTS (SELECT 1 FROM [reports] r WHERE r.[report_id] = ok.[object_id] AND r.[object_type] = ok.[object_type]) THEN 'REPORT'
            ELSE 'OTHER'
        END AS [class]
    FROM [object_keywords] ok
) k
GROUP BY k.[keyword];

DELETE FROM [explorer_names];

INSERT INTO [explorer_names] ([name], [tables], [columns], [reports], [report_fields], [terms], [objects], [creation_date])
SELECT k.[keyword],
    COUNT(DISTINCT CASE WHEN k.[class] = 'TABLE' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'COLUMN' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'REPORT' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'REPORT_FIELD' THEN k.[object_id] END),
    COUNT(DISTINCT CASE WHEN k.[class] = 'TERM' THEN k.[object_id] END),
    COUNT(DISTINCT k.[object_type] + ':' + CAST(k.[object_id] AS nvarchar(20))),
    GETDATE()
FROM (
    -- each keyword row with the kind of its object
    SELECT ok.[keyword], ok.[object_type], ok.[object_id], ok.[words], ok.[type],
        CASE
            WHEN ok.[object_type] IN ('COLUMN', 'REPORT_FIELD', 'TERM') THEN ok.[object_type]
            WHEN EXISTS (SELECT 1 FROM [tables] t WHERE t.[table_id] = ok.[object_id] AND t.[object_type] = ok.[object_type]) THEN 'TABLE'
            WHEN EXISTS (SELECT 1 FROM [reports] r WHERE r.[report_id] = ok.[object_id] AND r.[object_type] = ok.[object_type]) THEN 'REPORT'
            ELSE 'OTHER'
        END AS [class]
    FROM [object_keywords] ok
) k
WHERE k.[type] = 'NAME'
GROUP BY k.[keyword];
