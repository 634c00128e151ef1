-- Saves a relation's description.
UPDATE [tables_relations]
SET [description] = @description,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [table_relation_id] = @table_relation_id;
