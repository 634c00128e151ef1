-- Saves a column's name, title, description, order, data type, place among nested columns, formula, source and the
-- given custom fields.
UPDATE [columns]
SET [name] = @name,
    [title] = @title,
    [description] = @description,
    [sort] = @sort,
    [datatype] = @datatype,
    [data_length] = @datalen,
    [parent_id] = @parent_id,
    [path] = @path,
    [level] = @level,
    [computed_formula] = @computed_formula,
    [source] = @source,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [column_id] = @column_id;
