-- Saves a column's table, name, title, description, data type, nullability, default, identity and formula, leaving
-- its place in the user's order.
UPDATE [columns]
SET [table_id] = @table_id,
    [name] = @name,
    [title] = @title,
    [description] = @description,
    [datatype] = @datatype,
    [data_length] = @datalen,
    [nullable] = @nullable,
    [default_value] = @default_value,
    [is_identity] = @is_identity,
    [computed_formula] = @computed_formula,
    [is_computed] = @is_computed,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [column_id] = @column_id;
