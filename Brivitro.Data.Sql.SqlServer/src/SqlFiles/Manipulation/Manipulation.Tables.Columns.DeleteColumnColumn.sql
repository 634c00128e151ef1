-- Deletes a column row (its keys, relations, diagram nodes, value counts and lineage are deleted before it).
DELETE FROM [columns]
WHERE [column_id] = @column_id;
