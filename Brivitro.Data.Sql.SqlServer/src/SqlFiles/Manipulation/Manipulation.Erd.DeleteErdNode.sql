-- Removes a node from its diagram.
DELETE FROM [erd_nodes] WHERE [node_id] = @node_id;
