-- Removes the data flows that reach an object, with the column data flows that go from or to them.
DELETE FROM [data_columns_flows]
WHERE [inflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[object_id] = @object_id AND df.[object_type] = @object_type)
    OR [outflow_id] IN (SELECT df.[flow_id] FROM [data_flows] df WHERE df.[object_id] = @object_id AND df.[object_type] = @object_type);
DELETE FROM [data_flows] WHERE [object_id] = @object_id AND [object_type] = @object_type;
