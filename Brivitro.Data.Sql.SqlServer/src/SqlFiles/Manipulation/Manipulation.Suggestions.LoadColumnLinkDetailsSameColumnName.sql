-- Columns to link to a lookup because of their name: a column not linked to a lookup that has the name of a column
-- linked to the lookup.
INSERT INTO [suggestions_lookups_column_links_details] ([lookup_id], [lookup_name], [lookup_title], [column_id], [column_name], [column_title], [datatype],
    [item_type], [object_name], [object_type], [database_id], [database_title], [database_type], [database_class],
    [rule_name], [created_by], [modified_by])
SELECT DISTINCT l.[lookup_id], l.[name], l.[title], c.[column_id], c.[name], c.[title], c.[datatype],
    c.[item_type], t.[name], t.[object_type], d.[database_id], d.[title], d.[type], d.[class],
    'SAME_COLUMN_NAME', SUSER_SNAME(), SUSER_SNAME()
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
INNER JOIN [columns] linked ON linked.[name] = c.[name] AND linked.[lookup_id] IS NOT NULL
INNER JOIN [lookups] l ON l.[lookup_id] = linked.[lookup_id]
WHERE c.[lookup_id] IS NULL
    AND ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D';
