-- The tables and views linked to an area that are not deleted and not among the given tables (those on its diagram),
-- with the area.
SELECT t.[table_id],
    t.[name],
    t.[schema],
    t.[title],
    t.[object_type],
    t.[subtype],
    t.[source],
    t.[status],
    d.[database_id],
    d.[name] AS [database_name],
    d.[title] AS [database_title],
    d.[type] AS [database_type],
    d.[class] AS [database_class],
    d.[multiple_schemas] AS [database_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    a.[area_id],
    a.[title] AS [area_title]
FROM [area_links] al
INNER JOIN [areas] a ON a.[area_id] = al.[area_id]
INNER JOIN [tables] t ON t.[table_id] = al.[object_id] AND t.[object_type] = al.[object_type]
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
WHERE al.[area_id] = @area_id
    AND ISNULL(t.[status], 'A') <> 'D'
    AND t.[table_id] NOT IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY t.[schema], t.[name];
