-- Saves what the documentation adds to an imported relation: its title, description, foreign key side cardinality and
-- the given custom fields.
UPDATE [tables_relations]
SET [title] = @title,
    [description] = @description,
    [fk_type] = @fk_type,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [table_relation_id] = @table_relation_id;
