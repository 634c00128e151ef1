-- The id of a relation by its name between the given primary-key and foreign-key tables.
SELECT TOP (1) tr.[table_relation_id]
FROM [tables_relations] tr
WHERE tr.[name] = @name
    AND tr.[pk_table_id] = @table_pk_id
    AND tr.[fk_table_id] = @table_fk_id
ORDER BY tr.[table_relation_id];
