-- Deletes all column pairs of a relation.
DELETE FROM [tables_relations_columns]
WHERE [table_relation_id] = @table_relation_id;
