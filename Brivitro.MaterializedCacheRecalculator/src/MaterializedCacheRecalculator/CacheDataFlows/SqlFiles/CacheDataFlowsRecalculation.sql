-- The lineage as it runs through each process: every flow into the process paired with every flow out of it,
-- with the documentations of the objects and of the processor. A process with flows on one side only gives rows
-- that end at the processor (is_processor_flow). Deleted flows are left out.
DELETE FROM [cache_data_flows];

INSERT INTO [cache_data_flows] ([inflow_object_id], [inflow_object_type], [processor_id], [processor_type],
    [outflow_object_id], [outflow_object_type], [inflow_id], [outflow_id], [process_id], [inflow_object_database_id],
    [outflow_object_database_id], [processor_database_id], [has_column_flows], [is_processor_flow], [creation_date])
SELECT i.[object_id], i.[object_type], dp.[processor_id], dp.[processor_type],
    o.[object_id], o.[object_type], i.[flow_id], o.[flow_id], dp.[process_id], io.[database_id],
    oo.[database_id], po.[database_id],
    CASE WHEN EXISTS (
        SELECT 1 FROM [data_columns_flows] cf
        WHERE (i.[flow_id] IS NULL OR cf.[inflow_id] = i.[flow_id])
            AND (o.[flow_id] IS NULL OR cf.[outflow_id] = o.[flow_id])
            AND (cf.[inflow_id] IS NOT NULL OR cf.[outflow_id] IS NOT NULL)) THEN 1 ELSE 0 END,
    CASE WHEN i.[flow_id] IS NULL OR o.[flow_id] IS NULL THEN 1 ELSE 0 END,
    GETDATE()
FROM [data_processes] dp
INNER JOIN [data_objects_v] po ON po.[object_id] = dp.[processor_id] AND po.[object_type] = dp.[processor_type]
LEFT JOIN [data_flows] i ON i.[process_id] = dp.[process_id] AND i.[direction] = 'IN' AND ISNULL(i.[status], '') <> 'D'
LEFT JOIN [data_flows] o ON o.[process_id] = dp.[process_id] AND o.[direction] = 'OUT' AND ISNULL(o.[status], '') <> 'D'
LEFT JOIN [data_objects_v] io ON io.[object_id] = i.[object_id] AND io.[object_type] = i.[object_type]
LEFT JOIN [data_objects_v] oo ON oo.[object_id] = o.[object_id] AND oo.[object_type] = o.[object_type]
WHERE i.[flow_id] IS NOT NULL OR o.[flow_id] IS NOT NULL;
