-- Removes the columns saved for a diagram node.
DELETE FROM [erd_nodes_columns] WHERE [node_id] = @node_id;
