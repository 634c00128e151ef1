-- Primary keys that the documentation suggests for tables without one: an identity column, or a column named id,
-- <table>_id or <table>id. The caller has emptied the details; each rule that finds a column is a detail row, and
-- each column a suggestion scored by its rules (undecided suggestions get the new score).
INSERT INTO [suggestions_primary_keys_details] ([table_id], [column_id], [pk_name], [rule_name], [created_by], [modified_by])
SELECT t.[table_id], c.[column_id], 'PK_' + t.[name], r.[rule_name], SUSER_SNAME(), SUSER_SNAME()
FROM [tables] t
INNER JOIN [columns] c ON c.[table_id] = t.[table_id]
CROSS APPLY (VALUES
    ('IDENTITY', CASE WHEN c.[is_identity] = 1 THEN 1 ELSE 0 END),
    ('ID_NAME', CASE WHEN LOWER(c.[name]) IN ('id', LOWER(t.[name]) + '_id', LOWER(t.[name]) + 'id') THEN 1 ELSE 0 END)
) r ([rule_name], [found])
WHERE r.[found] = 1
    AND t.[object_type] = 'TABLE'
    AND ISNULL(t.[status], 'A') <> 'D' AND ISNULL(c.[status], 'A') <> 'D'
    AND NOT EXISTS (SELECT 1 FROM [unique_constraints] uc WHERE uc.[table_id] = t.[table_id] AND uc.[primary_key] = 1);

UPDATE s
SET [score] = x.[rules], [last_modification_date] = GETDATE(), [modified_by] = SUSER_SNAME()
FROM [suggestions_primary_keys] s
INNER JOIN (
    SELECT [table_id], [column_id], COUNT(*) AS [rules]
    FROM [suggestions_primary_keys_details]
    GROUP BY [table_id], [column_id]
) x ON x.[table_id] = s.[table_id] AND x.[column_id] = s.[column_id]
WHERE s.[approved] IS NULL;

INSERT INTO [suggestions_primary_keys] ([table_id], [column_id], [pk_name], [score], [created_by], [modified_by])
SELECT d.[table_id], d.[column_id], MAX(d.[pk_name]), COUNT(*), SUSER_SNAME(), SUSER_SNAME()
FROM [suggestions_primary_keys_details] d
WHERE NOT EXISTS (
    SELECT 1 FROM [suggestions_primary_keys] s
    WHERE s.[table_id] = d.[table_id] AND s.[column_id] = d.[column_id])
GROUP BY d.[table_id], d.[column_id];
