-- Removes the data flows of a process, with its column data flows; the process stays.
DELETE FROM [data_columns_flows]
WHERE [process_id] = @process_id
    OR [inflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[process_id] = @process_id)
    OR [outflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[process_id] = @process_id);
DELETE FROM [data_flows] WHERE [process_id] = @process_id;
