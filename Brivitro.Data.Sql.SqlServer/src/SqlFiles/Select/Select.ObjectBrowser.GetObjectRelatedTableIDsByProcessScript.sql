-- The objects (not deleted) of the tables that a process's script reads or writes: the objects of its data flows.
SELECT DISTINCT [tables].[table_id] AS [object_id],
    [tables].[object_type]
FROM [data_flows]
    INNER JOIN [tables] ON [data_flows].[object_id] = [tables].[table_id]
        AND [data_flows].[object_type] = [tables].[object_type]
WHERE [data_flows].[process_id] = @process_id
    AND ISNULL([data_flows].[status], 'A') <> 'D'
    AND ISNULL([tables].[status], 'A') <> 'D'
