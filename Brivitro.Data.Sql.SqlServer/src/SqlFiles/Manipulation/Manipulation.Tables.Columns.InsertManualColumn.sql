-- Adds a column of a table or a report that a user describes by hand, active, with the given custom fields (the
-- caller's column and value lists); the caller reads its id afterwards.
INSERT INTO [columns] ([table_id], [description], [name], [title], [datatype], [data_length], [nullable],
    [default_value], [is_identity], [computed_formula], [ordinal_position], [is_computed], [source], [sort],
    [item_type], [parent_id], [path], [level], [report_id], [external_id], [status], [created_by], [modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@table_id, @description, @name, @title, @datatype, @datalen, @nullable,
    @default_value, @is_identity, @computed_formula, @ordinal_position, @is_computed, @source, @sort,
    @type, @parent_id, @path, @level, @report_id, @external_id, 'A', @created_by, @modified_by
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
