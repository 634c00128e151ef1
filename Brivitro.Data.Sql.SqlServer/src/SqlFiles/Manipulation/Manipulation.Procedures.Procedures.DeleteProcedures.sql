-- Deletes the given procedures (those of the procedure kinds) with their parameters, the parameters' column lineage,
-- their modules and their links to domains and areas (kept under the procedures' type).
DECLARE @ids TABLE ([procedure_id] INT PRIMARY KEY);

INSERT INTO @ids ([procedure_id])
SELECT p.[procedure_id]
FROM [procedures] p
WHERE p.[procedure_id] IN ({@CUSTOM_PARAMETER_IDS})
    AND p.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES});

DELETE FROM [data_columns_flows]
WHERE ([inflow_column_type] = 'PARAMETER' AND [inflow_column_id] IN (
        SELECT pa.[parameter_id] FROM [parameters] pa WHERE pa.[procedure_id] IN (SELECT i.[procedure_id] FROM @ids i)))
    OR ([outflow_column_type] = 'PARAMETER' AND [outflow_column_id] IN (
        SELECT pa.[parameter_id] FROM [parameters] pa WHERE pa.[procedure_id] IN (SELECT i.[procedure_id] FROM @ids i)));
DELETE FROM [parameters] WHERE [procedure_id] IN (SELECT i.[procedure_id] FROM @ids i);
DELETE FROM [procedures_modules] WHERE [procedure_id] IN (SELECT i.[procedure_id] FROM @ids i);
DELETE FROM [area_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[procedure_id] FROM @ids i);
DELETE FROM [domain_links] WHERE [object_type] = @object_type AND [object_id] IN (SELECT i.[procedure_id] FROM @ids i);
DELETE FROM [procedures] WHERE [procedure_id] IN (SELECT i.[procedure_id] FROM @ids i);
