-- Saves a column described by hand: its table, name, external id, title, description, data type, nullability,
-- default, identity, formula, kind, place among nested columns and the given custom fields.
UPDATE [columns]
SET [table_id] = @table_id,
    [name] = @name,
    [external_id] = @external_id,
    [title] = @title,
    [description] = @description,
    [datatype] = @datatype,
    [data_length] = @datalen,
    [nullable] = @nullable,
    [default_value] = @default_value,
    [is_identity] = @is_identity,
    [computed_formula] = @computed_formula,
    [is_computed] = @is_computed,
    [item_type] = @type,
    [parent_id] = @parent_id,
    [path] = @path,
    [level] = @level,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [column_id] = @column_id;
