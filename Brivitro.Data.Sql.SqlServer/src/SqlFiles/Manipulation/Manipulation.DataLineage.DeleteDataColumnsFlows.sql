-- Removes the given column data flows.
DELETE FROM [data_columns_flows] WHERE [data_columns_flow_id] IN ({@CUSTOM_PARAMETER_IDS});
