-- The triggers of the given table, as objects the table uses, with the table's documentation.
SELECT tr.[trigger_id] AS [object_id],
    d.[database_id],
    d.[type] AS [database_type],
    d.[title] AS [database_title],
    d.[multiple_schemas] AS [database_has_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    d.[host] AS [server],
    d.[name] AS [database],
    t.[schema],
    tr.[name],
    tr.[description],
    ISNULL(tr.[type], 'TRIGGER') AS [object_type],
    tr.[subtype] AS [object_subtype],
    tr.[source] AS [object_source],
    tr.[status],
    tr.[source]
FROM [triggers] tr
INNER JOIN [tables] t ON tr.[table_id] = t.[table_id]
INNER JOIN [databases] d ON t.[database_id] = d.[database_id]
WHERE tr.[table_id] = @object_id
ORDER BY tr.[name];
