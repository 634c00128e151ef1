-- Glossary terms that the documentation suggests: a column title (or, without one, a column name) that more than one
-- column shares and that no glossary term has as its title. The caller has emptied the details; each column behind a
-- term is a detail row, and each term a suggestion scored by its columns (decided suggestions keep their score).
WITH [candidates] AS (
    SELECT ISNULL(NULLIF(LTRIM(RTRIM(c.[title])), ''), c.[name]) AS [term], c.[column_id], c.[name] AS [column_name],
        c.[title] AS [column_title], c.[datatype], c.[item_type], t.[name] AS [object_name], t.[object_type],
        d.[database_id], d.[title] AS [database_title], d.[type] AS [database_type], d.[class] AS [database_class]
    FROM [columns] c
    INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
    INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
    WHERE ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D' AND c.[name] <> ''
)
INSERT INTO [suggestions_glossary_terms_details] ([term], [column_id], [column_name], [column_title], [datatype], [item_type],
    [object_name], [object_type], [database_id], [database_title], [database_type], [database_class], [rule_name],
    [created_by], [modified_by])
SELECT cd.[term], cd.[column_id], cd.[column_name], cd.[column_title], cd.[datatype], cd.[item_type],
    cd.[object_name], cd.[object_type], cd.[database_id], cd.[database_title], cd.[database_type], cd.[database_class],
    'SAME_NAME_IN_COLUMNS', SUSER_SNAME(), SUSER_SNAME()
FROM [candidates] cd
WHERE cd.[term] IN (SELECT [term] FROM [candidates] GROUP BY [term] HAVING COUNT(*) > 1)
    AND NOT EXISTS (SELECT 1 FROM [glossary_terms] g WHERE g.[title] = cd.[term]);

UPDATE s
SET [score] = x.[columns], [last_modification_date] = GETDATE(), [modified_by] = SUSER_SNAME()
FROM [suggestions_glossary_terms] s
INNER JOIN (
    SELECT [term], COUNT(*) AS [columns] FROM [suggestions_glossary_terms_details] GROUP BY [term]
) x ON x.[term] = s.[term]
WHERE s.[approved] IS NULL;

INSERT INTO [suggestions_glossary_terms] ([term], [score], [created_by], [modified_by])
SELECT d.[term], COUNT(*), SUSER_SNAME(), SUSER_SNAME()
FROM [suggestions_glossary_terms_details] d
WHERE NOT EXISTS (SELECT 1 FROM [suggestions_glossary_terms] s WHERE s.[term] = d.[term])
GROUP BY d.[term];
