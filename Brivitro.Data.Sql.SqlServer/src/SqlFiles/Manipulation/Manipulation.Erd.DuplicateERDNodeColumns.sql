-- Copies the columns saved for the nodes of one area's diagram to the nodes of the same tables in another area (copied
-- there first).
INSERT INTO [erd_nodes_columns] ([area_id], [node_id], [column_id])
SELECT @new_area_id, new_node.[node_id], nc.[column_id]
FROM [erd_nodes_columns] nc
INNER JOIN [erd_nodes] old_node ON old_node.[node_id] = nc.[node_id]
INNER JOIN [erd_nodes] new_node ON new_node.[table_id] = old_node.[table_id] AND new_node.[area_id] = @new_area_id
WHERE old_node.[area_id] = @old_area_id;
