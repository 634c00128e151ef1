-- Saves a relation a user defined: its name, title, description, both tables with their cardinalities and the given
-- custom fields.
UPDATE [tables_relations]
SET [name] = @name,
    [title] = @title,
    [description] = @description,
    [fk_type] = @fk_type,
    [fk_table_id] = @fk_table_id,
    [pk_type] = @pk_type,
    [pk_table_id] = @pk_table_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [table_relation_id] = @table_relation_id;
