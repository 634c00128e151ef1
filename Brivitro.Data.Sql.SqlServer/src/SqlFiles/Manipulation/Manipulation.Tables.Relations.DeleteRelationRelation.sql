-- Deletes a relation row (its diagram links and column pairs are deleted before it).
DELETE FROM [tables_relations]
WHERE [table_relation_id] = @object_id;
