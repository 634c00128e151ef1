-- The data flows of a process, each with its process and processor and the object it reaches: that object (a table,
-- report or else procedure kind, by the flow's object type) with its documentation; the objects of the current object's
-- documentation come first.
SELECT df.[flow_id],
    df.[process_id],
    df.[object_id],
    df.[object_type],
    df.[direction],
    df.[source],
    df.[lineage_source],
    df.[status],
    dp.[processor_id],
    dp.[processor_type],
    dp.[name] AS [process_name],
    o.[name] AS [object_name],
    o.[schema] AS [object_schema],
    o.[subtype] AS [object_subtype],
    o.[external_id] AS [object_external_id],
    o.[source] AS [object_source],
    d.[database_id],
    d.[title] AS [database_name],
    d.[show_schema],
    d.[show_schema_override],
    df.[created_by]
FROM [data_flows] df
INNER JOIN [data_processes] dp ON dp.[process_id] = df.[process_id]
OUTER APPLY (
    SELECT t.[name], t.[schema], t.[subtype], t.[external_id], t.[source], t.[database_id]
    FROM [tables] t
    WHERE df.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND t.[table_id] = df.[object_id]
    UNION ALL
    SELECT r.[name], r.[schema], r.[subtype], r.[external_id], r.[source], r.[database_id]
    FROM [reports] r
    WHERE df.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND r.[report_id] = df.[object_id]
    UNION ALL
    SELECT p.[name], p.[schema], p.[subtype], p.[external_id], p.[source], p.[database_id]
    FROM [procedures] p
    WHERE df.[object_type] NOT IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
        AND df.[object_type] NOT IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
        AND p.[procedure_id] = df.[object_id]
) o
LEFT JOIN [databases] d ON d.[database_id] = o.[database_id]
WHERE df.[process_id] = @process_id
ORDER BY CASE WHEN d.[database_id] = @curent_object_database_id THEN 0 ELSE 1 END, df.[process_id], df.[direction], o.[schema], o.[name];
