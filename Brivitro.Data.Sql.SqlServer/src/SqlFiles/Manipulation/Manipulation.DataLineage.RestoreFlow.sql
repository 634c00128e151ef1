-- Makes a data flow marked deleted active again.
UPDATE [data_flows]
SET [status] = 'A',
    [last_modification_date] = GETDATE()
WHERE [flow_id] = @flow_id;
