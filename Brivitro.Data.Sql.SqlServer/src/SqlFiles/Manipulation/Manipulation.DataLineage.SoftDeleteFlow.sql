-- Marks a data flow deleted (it can be restored).
UPDATE [data_flows]
SET [status] = 'D',
    [last_modification_date] = GETDATE()
WHERE [flow_id] = @flow_id;
