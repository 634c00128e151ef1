-- Merges the data flows bulk-copied into #temp_data_flows: a staged flow updates the flow of its id (a new one, without an
-- id, the flow of the same process and direction to the same object) with its status; any other staged flow is added.
MERGE [data_flows]
USING #temp_data_flows AS source
ON [data_flows].[flow_id] = source.[flow_id]
    OR (ISNULL(source.[flow_id], 0) = 0
        AND [data_flows].[process_id] = source.[process_id]
        AND [data_flows].[direction] = source.[direction]
        AND [data_flows].[object_type] = source.[object_type]
        AND [data_flows].[object_id] = source.[object_id])
WHEN MATCHED THEN
    UPDATE SET [process_id] = source.[process_id],
        [direction] = source.[direction],
        [object_type] = source.[object_type],
        [object_id] = source.[object_id],
        [source] = source.[source],
        [lineage_source] = source.[lineage_source],
        [status] = ISNULL(source.[status], 'A'),
        [modified_by] = source.[modified_by],
        [last_modification_date] = GETDATE()
WHEN NOT MATCHED BY TARGET THEN
    INSERT ([process_id], [direction], [object_type], [object_id], [source], [lineage_source], [status], [created_by],
        [modified_by])
    VALUES (source.[process_id], source.[direction], source.[object_type], source.[object_id], source.[source],
        source.[lineage_source], ISNULL(source.[status], 'A'), source.[created_by], source.[modified_by]);
