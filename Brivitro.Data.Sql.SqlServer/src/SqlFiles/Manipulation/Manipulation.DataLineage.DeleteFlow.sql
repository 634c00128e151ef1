-- Removes a data flow with the column data flows that go from or to it.
DELETE FROM [data_columns_flows] WHERE [inflow_id] = @flow_id OR [outflow_id] = @flow_id;
DELETE FROM [data_flows] WHERE [flow_id] = @flow_id;
