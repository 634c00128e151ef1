-- Glossary terms to link to a lookup: a term whose title is the title or the name of the lookup, with the lookup's
-- first values for the steward to see. The caller has emptied the details.
INSERT INTO [suggestions_lookups_term_links_details] ([lookup_id], [lookup_name], [lookup_title], [term_id], [term],
    [database_id], [database_title], [rule_name], [top_values], [created_by], [modified_by])
SELECT l.[lookup_id], l.[name], l.[title], g.[term_id], g.[title], d.[database_id], d.[title], 'SAME_TITLE',
    (
        SELECT STRING_AGG(v.[value], ', ') WITHIN GROUP (ORDER BY v.[sort], v.[value_id])
        FROM (
            SELECT TOP (10) lv.[value], lv.[sort], lv.[value_id]
            FROM [lookups_values] lv
            WHERE lv.[lookup_id] = l.[lookup_id]
            ORDER BY lv.[sort], lv.[value_id]
        ) v
    ),
    SUSER_SNAME(), SUSER_SNAME()
FROM [lookups] l
INNER JOIN [databases] d ON d.[database_id] = l.[database_id]
INNER JOIN [glossary_terms] g ON g.[title] = l.[title] OR g.[title] = l.[name];
