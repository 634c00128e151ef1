-- A suggestion to link each column to each lookup that the details name, scored by the rules that found the pair;
-- undecided suggestions get the new score, pairs already suggested are not added again.
UPDATE s
SET [score] = x.[rules], [last_modification_date] = GETDATE(), [modified_by] = SUSER_SNAME()
FROM [suggestions_lookups_column_links] s
INNER JOIN (
    SELECT [lookup_id], [column_id], COUNT(*) AS [rules]
    FROM [suggestions_lookups_column_links_details]
    GROUP BY [lookup_id], [column_id]
) x ON x.[lookup_id] = s.[lookup_id] AND x.[column_id] = s.[column_id]
WHERE s.[approved] IS NULL;

INSERT INTO [suggestions_lookups_column_links] ([lookup_id], [column_id], [score], [created_by], [modified_by])
SELECT d.[lookup_id], d.[column_id], COUNT(*), SUSER_SNAME(), SUSER_SNAME()
FROM [suggestions_lookups_column_links_details] d
WHERE NOT EXISTS (
    SELECT 1 FROM [suggestions_lookups_column_links] s
    WHERE s.[lookup_id] = d.[lookup_id] AND s.[column_id] = d.[column_id])
GROUP BY d.[lookup_id], d.[column_id];
