-- Saves a column data flow as an import finds it again, with its custom fields; its text values and process stay.
UPDATE [data_columns_flows]
SET [inflow_id] = @inflow_id,
    [inflow_column_id] = @inflow_column_id,
    [outflow_id] = @outflow_id,
    [outflow_column_id] = @outflow_column_id,
    [inflow_column_type] = @inflow_column_type,
    [outflow_column_type] = @outflow_column_type,
    [description] = @description,
    [lineage_source] = @lineage_source,
    [transformation] = @transformation,
    [line_from] = @line_from,
    [line_to] = @line_to,
    [char_from] = @char_from,
    [char_to] = @char_to,
    [index_from] = @index_from,
    [index_to] = @index_to,
    [status] = ISNULL(@status, 'A'),
    [is_direct] = @is_direct,
    [block_edit] = ISNULL(@block_edit, 0),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [data_columns_flow_id] = @data_columns_flow_id;
