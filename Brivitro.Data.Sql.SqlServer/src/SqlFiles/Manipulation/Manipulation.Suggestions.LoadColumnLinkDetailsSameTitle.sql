-- Columns to link to a lookup because of their title: a column not linked to a lookup whose title is the title of the
-- lookup.
INSERT INTO [suggestions_lookups_column_links_details] ([lookup_id], [lookup_name], [lookup_title], [column_id], [column_name], [column_title], [datatype],
    [item_type], [object_name], [object_type], [database_id], [database_title], [database_type], [database_class],
    [rule_name], [created_by], [modified_by])
SELECT l.[lookup_id], l.[name], l.[title], c.[column_id], c.[name], c.[title], c.[datatype],
    c.[item_type], t.[name], t.[object_type], d.[database_id], d.[title], d.[type], d.[class],
    'SAME_TITLE', SUSER_SNAME(), SUSER_SNAME()
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
INNER JOIN [lookups] l ON l.[title] = c.[title]
WHERE c.[lookup_id] IS NULL
    AND ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D'
    AND c.[title] <> '';
