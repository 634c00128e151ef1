-- Deletes the column lineage on either side of which the deleted parameter stands.
DELETE FROM [data_columns_flows]
WHERE ([inflow_column_id] = @deleted_parameter_id AND [inflow_column_type] = 'PARAMETER')
    OR ([outflow_column_id] = @deleted_parameter_id AND [outflow_column_type] = 'PARAMETER');
