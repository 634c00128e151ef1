-- The column data flows of the processes bulk-copied into the given temporary table (by the flow's process, else by the
-- process of its inflow or outflow), each with the names and paths of its columns (a parameter when the column type is
-- PARAMETER) and its custom fields; processes no longer in the repository are first taken out of the temporary table.
DELETE FROM {@CUSTOM_PARAMETER_TEMP_TABLE_NAME}
WHERE [process_id] NOT IN (SELECT dp.[process_id] FROM [data_processes] dp);

SELECT cf.[data_columns_flow_id],
    COALESCE(cf.[process_id], fi.[process_id], fo.[process_id]) AS [data_process_id],
    cf.[inflow_id],
    cf.[inflow_column_id],
    COALESCE(ip.[name], ic.[name]) AS [inflow_column_name],
    ic.[path] AS [inflow_column_path],
    cf.[inflow_column_type],
    cf.[inflow_text_value_type],
    cf.[inflow_text_value],
    cf.[outflow_id],
    cf.[outflow_column_id],
    COALESCE(op.[name], oc.[name]) AS [outflow_column_name],
    oc.[path] AS [outflow_column_path],
    cf.[outflow_column_type],
    cf.[outflow_text_value_type],
    cf.[outflow_text_value],
    cf.[transformation],
    cf.[description],
    cf.[line_from],
    cf.[line_to],
    cf.[char_from],
    cf.[char_to],
    cf.[index_from],
    cf.[index_to],
    cf.[is_direct],
    cf.[block_edit],
    cf.[source],
    cf.[lineage_source],
    cf.[status]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [data_columns_flows] cf
LEFT JOIN [data_flows] fi ON fi.[flow_id] = cf.[inflow_id]
LEFT JOIN [data_flows] fo ON fo.[flow_id] = cf.[outflow_id]
LEFT JOIN [columns] ic ON ISNULL(cf.[inflow_column_type], '') <> 'PARAMETER' AND ic.[column_id] = cf.[inflow_column_id]
LEFT JOIN [parameters] ip ON cf.[inflow_column_type] = 'PARAMETER' AND ip.[parameter_id] = cf.[inflow_column_id]
LEFT JOIN [columns] oc ON ISNULL(cf.[outflow_column_type], '') <> 'PARAMETER' AND oc.[column_id] = cf.[outflow_column_id]
LEFT JOIN [parameters] op ON cf.[outflow_column_type] = 'PARAMETER' AND op.[parameter_id] = cf.[outflow_column_id]
WHERE COALESCE(cf.[process_id], fi.[process_id], fo.[process_id]) IN (
    SELECT tp.[process_id] FROM {@CUSTOM_PARAMETER_TEMP_TABLE_NAME} tp)
ORDER BY cf.[data_columns_flow_id];
