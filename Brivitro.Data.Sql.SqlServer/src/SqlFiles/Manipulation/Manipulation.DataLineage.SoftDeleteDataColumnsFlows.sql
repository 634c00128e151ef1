-- Marks the given column data flows deleted (they can be restored).
UPDATE [data_columns_flows]
SET [status] = 'D',
    [last_modification_date] = GETDATE()
WHERE [data_columns_flow_id] IN ({@CUSTOM_PARAMETER_IDS});
