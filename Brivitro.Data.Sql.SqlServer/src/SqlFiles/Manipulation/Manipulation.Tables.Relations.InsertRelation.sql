-- Adds a relation that a user defines between two tables, active, with the given custom fields (the caller's column
-- and value lists); the caller reads its id afterwards.
INSERT INTO [tables_relations] ([pk_table_id], [fk_table_id], [name], [title], [description], [pk_type], [fk_type],
    [status], [source], [created_by], [modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS})
VALUES (@pk_table_id, @fk_table_id, @name, @title, @description, @pk_type, @fk_type,
    'A', 'USER', @created_by, @modified_by
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS_VALUES});
