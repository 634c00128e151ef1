-- One table or view as an object that can be put on a diagram, with its documentation.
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
    d.[show_schema_override] AS [database_show_schema_override]
FROM [tables] t
INNER JOIN [databases] d ON d.[database_id] = t.[database_id]
WHERE t.[table_id] = @table_id;
