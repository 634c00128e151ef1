-- The documentations with how many active tables, views, procedures, functions and reports each holds, and how many
-- lookups when the caller's licence allows reference data (the caller puts 2=2 there; without it none are counted).
SELECT d.[database_id], d.[title], d.[type], d.[class],
    (SELECT COUNT(*) FROM [tables] t WHERE t.[database_id] = d.[database_id] AND t.[object_type] = 'TABLE' AND ISNULL(t.[status], 'A') <> 'D') AS [tables_count],
    (SELECT COUNT(*) FROM [tables] t WHERE t.[database_id] = d.[database_id] AND t.[object_type] = 'VIEW' AND ISNULL(t.[status], 'A') <> 'D') AS [views_count],
    (SELECT COUNT(*) FROM [procedures] p WHERE p.[database_id] = d.[database_id] AND p.[object_type] = 'PROCEDURE' AND ISNULL(p.[status], 'A') <> 'D') AS [procedures_count],
    (SELECT COUNT(*) FROM [procedures] p WHERE p.[database_id] = d.[database_id] AND p.[object_type] = 'FUNCTION' AND ISNULL(p.[status], 'A') <> 'D') AS [functions_count],
    (SELECT COUNT(*) FROM [reports] r WHERE r.[database_id] = d.[database_id] AND ISNULL(r.[status], 'A') <> 'D') AS [reports_count],
    CASE WHEN '{@CUSTOM_PARAMETER_LOOKUP_LICENSE}' = '2=2'
        THEN (SELECT COUNT(*) FROM [lookups] l WHERE l.[database_id] = d.[database_id]) ELSE 0 END AS [lookups_count]
FROM [databases] d
ORDER BY d.[title];
