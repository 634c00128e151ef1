-- Adds a parameter of a procedure or a report that a user describes by hand, with the given custom fields (the
-- caller's column and value lists); the caller reads its id afterwards.
INSERT INTO [parameters] ([procedure_id], [ordinal_position], [parameter_mode], [name], [description], [datatype],
    [data_length], [status], [source], [report_id], [created_by], [modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@procedure_id, @ordinal_position, @parameter_mode, @name, @description, @datatype,
    @data_length, @status, @source, @report_id, @created_by, @modified_by
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
