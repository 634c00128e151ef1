-- Deletes the column lineage on either side of which the deleted column stands.
DELETE FROM [data_columns_flows]
WHERE ([inflow_column_id] = @deleted_column_id AND [inflow_column_type] = 'COLUMN')
    OR ([outflow_column_id] = @deleted_column_id AND [outflow_column_type] = 'COLUMN');
