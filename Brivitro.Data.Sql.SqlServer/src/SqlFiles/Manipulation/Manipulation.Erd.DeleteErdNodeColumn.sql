-- Removes a column saved for a diagram node.
DELETE FROM [erd_nodes_columns] WHERE [node_column_id] = @node_column_id;
