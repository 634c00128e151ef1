-- Adds an active column data flow between a column of an inflow and a column of an outflow, with the given custom
-- fields; the caller reads its id afterwards.
INSERT INTO [data_columns_flows] ([inflow_id], [inflow_column_id], [outflow_id], [outflow_column_id], [source],
    [lineage_source], [inflow_column_type], [outflow_column_type], [description], [transformation], [line_from], [line_to],
    [char_from], [char_to], [index_from], [index_to], [is_direct], [block_edit], [inflow_text_value_type],
    [outflow_text_value_type], [inflow_text_value], [outflow_text_value], [process_id], [status], [created_by], [modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@inflow_id, @inflow_column_id, @outflow_id, @outflow_column_id, @source,
    @lineage_source, @inflow_column_type, @outflow_column_type, @description, @transformation, @line_from, @line_to,
    @char_from, @char_to, @index_from, @index_to, @is_direct, ISNULL(@block_edit, 0), @inflow_text_value_type,
    @outflow_text_value_type, @inflow_text_value, @outflow_text_value, @data_process_id, 'A', @created_by, @modified_by
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
