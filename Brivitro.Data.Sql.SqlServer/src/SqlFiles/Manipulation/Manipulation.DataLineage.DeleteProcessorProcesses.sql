-- Removes the data processes of a processor (by id and type) with their data flows and column data flows.
DECLARE @processes TABLE ([process_id] int PRIMARY KEY);
INSERT INTO @processes ([process_id])
SELECT dp.[process_id] FROM [data_processes] dp WHERE dp.[processor_id] = @processor_id AND dp.[processor_type] = @processor_type;

DELETE FROM [data_columns_flows]
WHERE [process_id] IN (SELECT p.[process_id] FROM @processes p)
    OR [inflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[process_id] IN (SELECT p.[process_id] FROM @processes p))
    OR [outflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[process_id] IN (SELECT p.[process_id] FROM @processes p));
DELETE FROM [data_flows] WHERE [process_id] IN (SELECT p.[process_id] FROM @processes p);
DELETE FROM [data_processes] WHERE [process_id] IN (SELECT p.[process_id] FROM @processes p);
