-- The columns linked to the lookup @lookup_id together with the given columns, with their tables and documentations
-- and how many of the lookup's values were counted in each.
SELECT
    c.[lookup_id],
    t.[table_id] AS [object_id],
    t.[object_type],
    t.[subtype] AS [object_subtype],
    t.[source] AS [object_source],
    t.[schema] AS [object_schema],
    t.[name] AS [object_name],
    t.[title] AS [object_title],
    td.[database_id] AS [object_documentation_id],
    td.[title] AS [object_documentation_title],
    td.[type] AS [object_documentation_type],
    td.[class] AS [object_documentation_class],
    CAST(COALESCE(td.[show_schema], td.[multiple_schemas], 0) AS bit) AS [context_show_schema],
    c.[column_id] AS [element_id],
    N'COLUMN' AS [element_type],
    c.[item_type] AS [element_subtype],
    c.[source] AS [element_source],
    c.[name] AS [linked_element_name],
    c.[last_lookup_synchronization_date],
    (SELECT COUNT(*) FROM [lookups_values_count] lvc INNER JOIN [lookups_values] lv ON lv.[value_id] = lvc.[value_id]
        WHERE lvc.[column_id] = c.[column_id] AND lv.[lookup_id] = @lookup_id) AS [values_stats_counter],
    CAST(CASE WHEN ISNULL(c.[status], N'A') = N'D' OR ISNULL(t.[status], N'A') = N'D' THEN 1 ELSE 0 END AS bit) AS [is_deleted]
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [databases] td ON td.[database_id] = t.[database_id]
WHERE c.[lookup_id] = @lookup_id OR c.[column_id] IN ({@CUSTOM_PARAMETER_COLUMNS_IDS})
ORDER BY td.[title], t.[schema], t.[name], c.[name];
