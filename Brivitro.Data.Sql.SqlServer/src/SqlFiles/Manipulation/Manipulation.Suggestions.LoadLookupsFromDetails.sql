-- A lookup suggestion for each name the details suggest, scored by its columns; undecided suggestions get the new
-- score, names already suggested are not added again.
UPDATE s
SET [score] = x.[columns], [last_modification_date] = GETDATE(), [modified_by] = SUSER_SNAME()
FROM [suggestions_lookups] s
INNER JOIN (
    SELECT [lookup], COUNT(*) AS [columns] FROM [suggestions_lookups_details] GROUP BY [lookup]
) x ON x.[lookup] = s.[lookup]
WHERE s.[approved] IS NULL;

INSERT INTO [suggestions_lookups] ([lookup], [score], [created_by], [modified_by])
SELECT d.[lookup], COUNT(*), SUSER_SNAME(), SUSER_SNAME()
FROM [suggestions_lookups_details] d
WHERE NOT EXISTS (SELECT 1 FROM [suggestions_lookups] s WHERE s.[lookup] = d.[lookup])
GROUP BY d.[lookup];
