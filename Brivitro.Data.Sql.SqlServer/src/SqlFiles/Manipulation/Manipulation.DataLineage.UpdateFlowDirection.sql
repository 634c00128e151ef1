-- Saves the direction of a data flow.
UPDATE [data_flows]
SET [direction] = @direction,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [flow_id] = @flow_id;
