-- The column-level lineage of a table: every column data flow whose inflow or outflow object is the table, with the
-- processor of its process and, on either side, the column (a parameter when the column type is PARAMETER) and the
-- object (a table, procedure or report kind, by the flow's object type) with its documentation.
SELECT dp.[processor_id],
    dp.[processor_type],
    cf.[status],
    cf.[inflow_column_id],
    cf.[inflow_column_type],
    COALESCE(ip.[name], ic.[name]) AS [inflow_column_name],
    ic.[title] AS [inflow_column_title],
    fi.[flow_id] AS [inflow_id],
    ISNULL(id.[show_schema], 1) AS [inflow_object_show_schema],
    id.[show_schema_override] AS [inflow_object_show_schema_override],
    io.[object_type] AS [inflow_object_type],
    io.[subtype] AS [inflow_object_subtype],
    io.[object_id] AS [inflow_object_id],
    io.[schema] AS [inflow_object_schema],
    io.[name] AS [inflow_object_name],
    id.[title] AS [inflow_database_title],
    id.[database_id] AS [inflow_database_id],
    id.[type] AS [inflow_database_type],
    cf.[outflow_column_id],
    cf.[outflow_column_type],
    COALESCE(op.[name], oc.[name]) AS [outflow_column_name],
    oc.[title] AS [outflow_column_title],
    fo.[flow_id] AS [outflow_id],
    ISNULL(od.[show_schema], 1) AS [outflow_object_show_schema],
    od.[show_schema_override] AS [outflow_object_show_schema_override],
    oo.[object_type] AS [outflow_object_type],
    oo.[subtype] AS [outflow_object_subtype],
    oo.[object_id] AS [outflow_object_id],
    oo.[schema] AS [outflow_object_schema],
    oo.[name] AS [outflow_object_name],
    od.[title] AS [outflow_database_title],
    od.[database_id] AS [outflow_database_id],
    od.[type] AS [outflow_database_type]
FROM [data_columns_flows] cf
INNER JOIN [data_flows] fi ON fi.[flow_id] = cf.[inflow_id]
INNER JOIN [data_flows] fo ON fo.[flow_id] = cf.[outflow_id]
INNER JOIN [data_processes] dp ON dp.[process_id] = COALESCE(cf.[process_id], fo.[process_id], fi.[process_id])
OUTER APPLY (
    SELECT t.[table_id] AS [object_id], t.[schema], t.[name], t.[object_type], t.[subtype], t.[database_id]
    FROM [tables] t
    WHERE fi.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND t.[table_id] = fi.[object_id]
    UNION ALL
    SELECT p.[procedure_id], p.[schema], p.[name], p.[object_type], p.[subtype], p.[database_id]
    FROM [procedures] p
    WHERE fi.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND p.[procedure_id] = fi.[object_id]
    UNION ALL
    SELECT r.[report_id], r.[schema], r.[name], r.[object_type], r.[subtype], r.[database_id]
    FROM [reports] r
    WHERE fi.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND r.[report_id] = fi.[object_id]
) io
INNER JOIN [databases] id ON id.[database_id] = io.[database_id]
LEFT JOIN [columns] ic ON ISNULL(cf.[inflow_column_type], '') <> 'PARAMETER' AND ic.[column_id] = cf.[inflow_column_id]
LEFT JOIN [parameters] ip ON cf.[inflow_column_type] = 'PARAMETER' AND ip.[parameter_id] = cf.[inflow_column_id]
OUTER APPLY (
    SELECT t.[table_id] AS [object_id], t.[schema], t.[name], t.[object_type], t.[subtype], t.[database_id]
    FROM [tables] t
    WHERE fo.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND t.[table_id] = fo.[object_id]
    UNION ALL
    SELECT p.[procedure_id], p.[schema], p.[name], p.[object_type], p.[subtype], p.[database_id]
    FROM [procedures] p
    WHERE fo.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND p.[procedure_id] = fo.[object_id]
    UNION ALL
    SELECT r.[report_id], r.[schema], r.[name], r.[object_type], r.[subtype], r.[database_id]
    FROM [reports] r
    WHERE fo.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND r.[report_id] = fo.[object_id]
) oo
INNER JOIN [databases] od ON od.[database_id] = oo.[database_id]
LEFT JOIN [columns] oc ON ISNULL(cf.[outflow_column_type], '') <> 'PARAMETER' AND oc.[column_id] = cf.[outflow_column_id]
LEFT JOIN [parameters] op ON cf.[outflow_column_type] = 'PARAMETER' AND op.[parameter_id] = cf.[outflow_column_id]
WHERE (fi.[object_id] = @object_id AND fi.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}))
    OR (fo.[object_id] = @object_id AND fo.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}))
ORDER BY dp.[processor_id], cf.[data_columns_flow_id];
