-- Columns to link to a lookup because of their values: a column not linked to a lookup whose every profiled value
-- is a value of the lookup. The caller has emptied the details.
WITH [profiled] AS (
    SELECT cv.[column_id], COUNT(*) AS [values_count]
    FROM [column_values] cv
    GROUP BY cv.[column_id]
),
[matched] AS (
    SELECT cv.[column_id], lv.[lookup_id], COUNT(DISTINCT cv.[value_id]) AS [values_count]
    FROM [column_values] cv
    INNER JOIN [lookups_values] lv ON lv.[value] = cv.[value]
    GROUP BY cv.[column_id], lv.[lookup_id]
)
INSERT INTO [suggestions_lookups_column_links_details] ([lookup_id], [lookup_name], [lookup_title], [column_id], [column_name], [column_title], [datatype],
    [item_type], [object_name], [object_type], [database_id], [database_title], [database_type], [database_class],
    [rule_name], [created_by], [modified_by])
SELECT l.[lookup_id], l.[name], l.[title], c.[column_id], c.[name], c.[title], c.[datatype],
    c.[item_type], t.[name], t.[object_type], d.[database_id], d.[title], d.[type], d.[class],
    'VALUES_IN_LOOKUP', SUSER_SNAME(), SUSER_SNAME()
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
INNER JOIN [profiled] p ON p.[column_id] = c.[column_id]
INNER JOIN [matched] m ON m.[column_id] = c.[column_id] AND m.[values_count] = p.[values_count]
INNER JOIN [lookups] l ON l.[lookup_id] = m.[lookup_id]
WHERE c.[lookup_id] IS NULL
    AND ISNULL(c.[status], 'A') <> 'D' AND ISNULL(t.[status], 'A') <> 'D';
