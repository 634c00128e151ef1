-- Saves a column as shown on a diagram node.
INSERT INTO [erd_nodes_columns] ([area_id], [node_id], [column_id])
VALUES (@area_id, @node_id, @column_id);
