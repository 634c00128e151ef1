-- Removes the column pairs of the relations of the table, on either side.
DELETE trc
FROM [tables_relations_columns] trc
INNER JOIN [tables_relations] tr ON trc.[table_relation_id] = tr.[table_relation_id]
WHERE tr.[pk_table_id] = @object_id
    OR tr.[fk_table_id] = @object_id;
