-- Merges the data processes bulk-copied into #temp_data_processes: a staged process updates the process of its id (a
-- new one, without an id, the process of the same processor with the same external id, or name when it has none); any
-- other staged process is added.
MERGE [data_processes]
USING #temp_data_processes AS source
ON [data_processes].[process_id] = source.[process_id]
    OR (ISNULL(source.[process_id], 0) = 0
        AND [data_processes].[processor_id] = source.[processor_id]
        AND [data_processes].[processor_type] = source.[processor_type]
        AND ((ISNULL(source.[external_id], '') <> '' AND [data_processes].[external_id] = source.[external_id])
            OR (ISNULL(source.[external_id], '') = '' AND [data_processes].[name] = source.[name])))
WHEN MATCHED THEN
    UPDATE SET [name] = source.[name],
        [external_id] = source.[external_id],
        [script] = source.[script],
        [description] = source.[description],
        [description_plain] = source.[description_plain],
        [description_search] = source.[description_search],
        [linked_source_id] = source.[linked_source_id],
        [block_edit] = ISNULL(source.[block_edit], 0),
        [process_order] = source.[process_order],
        [source] = source.[source],
        [lineage_source] = source.[lineage_source],
        [status] = 'A',
        [modified_by] = source.[modified_by],
        [last_modification_date] = GETDATE()
WHEN NOT MATCHED BY TARGET THEN
    INSERT ([name], [external_id], [processor_type], [processor_id], [source], [lineage_source], [script], [description],
        [description_plain], [description_search], [linked_source_id], [block_edit], [process_order], [status],
        [created_by], [modified_by])
    VALUES (source.[name], source.[external_id], source.[processor_type], source.[processor_id], source.[source],
        source.[lineage_source], source.[script], source.[description], source.[description_plain],
        source.[description_search], source.[linked_source_id], ISNULL(source.[block_edit], 0), source.[process_order], 'A',
        source.[created_by], source.[modified_by]);
