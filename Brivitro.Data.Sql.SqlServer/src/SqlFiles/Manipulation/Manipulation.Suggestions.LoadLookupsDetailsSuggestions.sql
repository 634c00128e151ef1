-- Lookups that the profiling suggests: each column not linked to a lookup whose values the profiling counted as
-- 2 to 20 different ones suggests a lookup of its name (unless a lookup of that name exists). The caller has
-- emptied the details.
INSERT INTO [suggestions_lookups_details] ([lookup], [column_id], [column_name], [column_title], [datatype], [item_type],
    [object_name], [object_type], [database_id], [database_title], [database_type], [database_class], [rule_name],
    [created_by], [modified_by])
SELECT c.[name], c.[column_id], c.[name], c.[title], c.[datatype], c.[item_type],
    t.[name], t.[object_type], d.[database_id], d.[title], d.[type], d.[class], 'FEW_DISTINCT_VALUES',
    SUSER_SNAME(), SUSER_SNAME()
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
WHERE c.[lookup_id] IS NULL
    AND c.[values_unique_values] BETWEEN 2 AND 20
    AND ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D'
    AND c.[name] <> ''
    AND NOT EXISTS (SELECT 1 FROM [lookups] l WHERE l.[name] = c.[name]);
