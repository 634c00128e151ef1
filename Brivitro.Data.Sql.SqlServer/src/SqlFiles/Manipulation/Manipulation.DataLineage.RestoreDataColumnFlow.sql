-- Makes a column data flow marked deleted active again.
UPDATE [data_columns_flows]
SET [status] = 'A',
    [last_modification_date] = GETDATE()
WHERE [data_columns_flow_id] = @data_columns_flow_id;
