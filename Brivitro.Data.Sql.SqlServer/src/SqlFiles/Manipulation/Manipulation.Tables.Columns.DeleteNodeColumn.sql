-- Deletes a column from the diagrams' nodes.
DELETE FROM [erd_nodes_columns]
WHERE [column_id] = @column_id;
