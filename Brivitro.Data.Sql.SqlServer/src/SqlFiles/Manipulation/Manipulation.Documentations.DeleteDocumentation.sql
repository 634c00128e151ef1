-- Deletes a documentation with everything it holds: its tables (with their columns, keys, relations, triggers,
-- statistics and diagram nodes), procedures and reports (with their parameters, columns and usage), the column
-- lineage of their columns and parameters, their links to domains and areas (kept under the types of each kind),
-- its subject areas with their diagrams, linked sources, lookups, glossary terms, imports, change logs, settings,
-- permissions and its own links to domains and areas.
DECLARE @tables TABLE ([table_id] INT PRIMARY KEY);
DECLARE @procedures TABLE ([procedure_id] INT PRIMARY KEY);
DECLARE @reports TABLE ([report_id] INT PRIMARY KEY);
DECLARE @columns TABLE ([column_id] INT PRIMARY KEY);
DECLARE @parameters TABLE ([parameter_id] INT PRIMARY KEY);
DECLARE @relations TABLE ([table_relation_id] INT PRIMARY KEY);
DECLARE @modules TABLE ([module_id] INT PRIMARY KEY);

INSERT INTO @tables ([table_id]) SELECT t.[table_id] FROM [tables] t WHERE t.[database_id] = @database_id;
INSERT INTO @procedures ([procedure_id]) SELECT p.[procedure_id] FROM [procedures] p WHERE p.[database_id] = @database_id;
INSERT INTO @reports ([report_id]) SELECT r.[report_id] FROM [reports] r WHERE r.[database_id] = @database_id;
INSERT INTO @columns ([column_id])
SELECT c.[column_id] FROM [columns] c
WHERE c.[table_id] IN (SELECT t.[table_id] FROM @tables t) OR c.[report_id] IN (SELECT r.[report_id] FROM @reports r);
INSERT INTO @parameters ([parameter_id])
SELECT pa.[parameter_id] FROM [parameters] pa
WHERE pa.[procedure_id] IN (SELECT p.[procedure_id] FROM @procedures p) OR pa.[report_id] IN (SELECT r.[report_id] FROM @reports r);
INSERT INTO @relations ([table_relation_id])
SELECT tr.[table_relation_id] FROM [tables_relations] tr
WHERE tr.[pk_table_id] IN (SELECT t.[table_id] FROM @tables t) OR tr.[fk_table_id] IN (SELECT t.[table_id] FROM @tables t);
INSERT INTO @modules ([module_id]) SELECT m.[module_id] FROM [modules] m WHERE m.[database_id] = @database_id;

-- links of the objects to domains and areas
DELETE FROM [area_links]
WHERE ([object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND [object_id] IN (SELECT t.[table_id] FROM @tables t))
    OR ([object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND [object_id] IN (SELECT p.[procedure_id] FROM @procedures p))
    OR ([object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND [object_id] IN (SELECT r.[report_id] FROM @reports r))
    OR ([object_type] IN ('DATABASE', 'GLOSSARY', 'REPORTING') AND [object_id] = @database_id);
DELETE FROM [domain_links]
WHERE ([object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}) AND [object_id] IN (SELECT t.[table_id] FROM @tables t))
    OR ([object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}) AND [object_id] IN (SELECT p.[procedure_id] FROM @procedures p))
    OR ([object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}) AND [object_id] IN (SELECT r.[report_id] FROM @reports r))
    OR ([object_type] IN ('DATABASE', 'GLOSSARY', 'REPORTING') AND [object_id] = @database_id);

-- column lineage, keys, relations, triggers and diagrams
DELETE FROM [data_columns_flows]
WHERE ([inflow_column_type] = 'COLUMN' AND [inflow_column_id] IN (SELECT c.[column_id] FROM @columns c))
    OR ([outflow_column_type] = 'COLUMN' AND [outflow_column_id] IN (SELECT c.[column_id] FROM @columns c))
    OR ([inflow_column_type] = 'PARAMETER' AND [inflow_column_id] IN (SELECT pa.[parameter_id] FROM @parameters pa))
    OR ([outflow_column_type] = 'PARAMETER' AND [outflow_column_id] IN (SELECT pa.[parameter_id] FROM @parameters pa));
DELETE FROM [unique_constraints_columns]
WHERE [unique_constraint_id] IN (SELECT uc.[unique_constraint_id] FROM [unique_constraints] uc WHERE uc.[table_id] IN (SELECT t.[table_id] FROM @tables t));
DELETE FROM [unique_constraints] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t);
DELETE FROM [tables_relations_columns] WHERE [table_relation_id] IN (SELECT tr.[table_relation_id] FROM @relations tr);
DELETE FROM [erd_links] WHERE [relation_id] IN (SELECT tr.[table_relation_id] FROM @relations tr) OR [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [tables_relations] WHERE [table_relation_id] IN (SELECT tr.[table_relation_id] FROM @relations tr);
DELETE FROM [triggers] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t);
DELETE FROM [erd_nodes_columns] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c) OR [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [erd_nodes] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t) OR [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [erd_post_its] WHERE [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [tables_modules] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t) OR [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [procedures_modules] WHERE [procedure_id] IN (SELECT p.[procedure_id] FROM @procedures p) OR [module_id] IN (SELECT m.[module_id] FROM @modules m);
DELETE FROM [modules] WHERE [module_id] IN (SELECT m.[module_id] FROM @modules m);

-- the objects
DELETE FROM [lookups_values_count] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c);
DELETE FROM [columns] WHERE [column_id] IN (SELECT c.[column_id] FROM @columns c);
DELETE FROM [parameters] WHERE [parameter_id] IN (SELECT pa.[parameter_id] FROM @parameters pa);
DELETE FROM [tables_stats] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t);
DELETE FROM [reports_usage_metrics] WHERE [report_id] IN (SELECT r.[report_id] FROM @reports r);
DELETE FROM [reports_viewers] WHERE [report_id] IN (SELECT r.[report_id] FROM @reports r);
DELETE FROM [tables] WHERE [table_id] IN (SELECT t.[table_id] FROM @tables t);
DELETE FROM [procedures] WHERE [procedure_id] IN (SELECT p.[procedure_id] FROM @procedures p);
DELETE FROM [reports] WHERE [report_id] IN (SELECT r.[report_id] FROM @reports r);
DELETE FROM [lookups_values] WHERE [lookup_id] IN (SELECT l.[lookup_id] FROM [lookups] l WHERE l.[database_id] = @database_id);
DELETE FROM [lookups] WHERE [database_id] = @database_id;
DELETE FROM [glossary_terms] WHERE [database_id] = @database_id;
DELETE FROM [linked_sources] WHERE [database_id] = @database_id;

-- what the documentation keeps about itself
DELETE FROM [tables_changes] WHERE [database_id] = @database_id;
DELETE FROM [columns_changes] WHERE [database_id] = @database_id;
DELETE FROM [triggers_changes] WHERE [database_id] = @database_id;
DELETE FROM [unique_constraints_changes] WHERE [database_id] = @database_id;
DELETE FROM [tables_relations_changes] WHERE [database_id] = @database_id;
DELETE FROM [procedures_changes] WHERE [database_id] = @database_id;
DELETE FROM [parameters_changes] WHERE [database_id] = @database_id;
DELETE FROM [reports_changes] WHERE [database_id] = @database_id;
DELETE FROM [changes_history] WHERE [database_id] = @database_id;
DELETE FROM [schema_updates] WHERE [database_id] = @database_id;
DELETE FROM [ignored_objects] WHERE [database_id] = @database_id;
DELETE FROM [documentation_custom_fields] WHERE [database_id] = @database_id;
DELETE FROM [object_keywords] WHERE [database_id] = @database_id;
DELETE FROM [dq_rule_instances] WHERE [database_id] = @database_id;
DELETE FROM [permissions] WHERE [database_id] = @database_id;
DELETE FROM [databases] WHERE [database_id] = @database_id;
