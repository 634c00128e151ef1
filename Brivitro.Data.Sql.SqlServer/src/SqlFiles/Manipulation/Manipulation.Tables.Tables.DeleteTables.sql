-- Deletes the given tables (those of the table kinds) with their columns, keys, relations, triggers, statistics,
-- diagram nodes, column lineage and their links to domains and areas (kept under the tables' type).
DECLARE @ids TABLE ([table_id] INT PRIMARY KEY);
DECLARE @columns TABLE ([column_id] INT PRIMARY KEY);
DECLARE @relations TABLE ([table_relation_id] INT PRIMARY KEY);

INSERT INTO @ids ([table_id])
SELECT t.[table_id]
FROM [tables] t
WHERE t.[table_id] IN ({@CUSTOM_PARAMETER_IDS})
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES});

INSERT INTO @columns ([column_id])
SELECT c.[column_id] FROM [columns] c WHERE c.[table_id] IN (SELECT i.[table_id] FROM @ids i);

INSERT INTO @relations ([table_relation_id])
SELECT r.[table_relation_id]
FROM [tables_relations] r
WHERE r.[pk_table_id] IN (SELECT i.[table_id] FROM @ids i) OR r.[fk_table_id] IN (SELECT i.[table_id] FROM @ids i);

DELETE FROM [unique_constraints_columns]
WHERE [unique_constraint_id] IN (SELECT uc.[unique_constraint_id] FROM [unique_constraints] uc WHERE uc.[table_id] IN (SELECT i.[table_id] FROM @ids i));
DELETE FROM [unique_constraints] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [tables_relations_columns] WHERE [table_relation_id] IN (SELECT r.[table_relation_id] FROM @relations r);
DELETE FROM [erd_links] WHERE [relation_id] IN (SELECT r.[table_relation_id] FROM @relations r);
DELETE FROM [tables_relations] WHERE [table_relation_id] IN (SELECT r.[table_relation_id] FROM @relations r);
DELETE FROM [triggers] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [erd_nodes_columns] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c);
DELETE FROM [erd_nodes] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [lookups_values_count] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c);
DELETE FROM [data_columns_flows]
WHERE ([inflow_column_type] = 'COLUMN' AND [inflow_column_id] IN (SELECT c.[column_id] FROM @columns c))
    OR ([outflow_column_type] = 'COLUMN' AND [outflow_column_id] IN (SELECT c.[column_id] FROM @columns c));
DELETE FROM [columns] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c);
DELETE FROM [tables_stats] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [tables_modules] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [area_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [domain_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[table_id] FROM @ids i);
DELETE FROM [tables] WHERE [table_id] IN (SELECT i.[table_id] FROM @ids i);
