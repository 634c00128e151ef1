-- Saves a parameter described by hand: its position, mode, name, description, data type, status, source, report and
-- the given custom fields.
UPDATE [parameters]
SET [ordinal_position] = @ordinal_position,
    [parameter_mode] = @parameter_mode,
    [name] = @name,
    [description] = @description,
    [datatype] = @datatype,
    [data_length] = @data_length,
    [status] = @status,
    [source] = @source,
    [report_id] = @report_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [parameter_id] = @parameter_id;
