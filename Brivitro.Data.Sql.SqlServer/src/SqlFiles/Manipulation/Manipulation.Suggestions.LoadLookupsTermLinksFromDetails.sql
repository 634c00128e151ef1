-- A suggestion to link each lookup to each glossary term that the details name, scored by the rules that found the
-- pair; undecided suggestions get the new score, pairs already suggested are not added again.
UPDATE s
SET [score] = x.[rules], [last_modification_date] = GETDATE(), [modified_by] = SUSER_SNAME()
FROM [suggestions_lookups_term_links] s
INNER JOIN (
    SELECT [lookup_id], [term_id], COUNT(*) AS [rules]
    FROM [suggestions_lookups_term_links_details]
    GROUP BY [lookup_id], [term_id]
) x ON x.[lookup_id] = s.[lookup_id] AND x.[term_id] = s.[term_id]
WHERE s.[approved] IS NULL;

INSERT INTO [suggestions_lookups_term_links] ([lookup_id], [term_id], [score], [created_by], [modified_by])
SELECT d.[lookup_id], d.[term_id], COUNT(*), SUSER_SNAME(), SUSER_SNAME()
FROM [suggestions_lookups_term_links_details] d
WHERE NOT EXISTS (
    SELECT 1 FROM [suggestions_lookups_term_links] s
    WHERE s.[lookup_id] = d.[lookup_id] AND s.[term_id] = d.[term_id])
GROUP BY d.[lookup_id], d.[term_id];
