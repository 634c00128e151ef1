-- Finds the parent of each staged report that names one: in tables (by name, schema and type, when no parent external
-- id is staged), then in procedures and in reports of the documentation, each by external id and type, else by name,
-- schema and type; the first found wins.
UPDATE ir SET [parent_id] = t.[table_id]
FROM [tmp_import_reports] ir
INNER JOIN [tables] t ON ir.[parent_object_name] = t.[name] AND ir.[parent_object_schema] = t.[schema]
    AND ir.[parent_object_type] = t.[object_type] AND ir.[database_id] = t.[database_id]
WHERE ir.[parent_id] IS NULL AND ir.[parent_object_external_id] IS NULL
    AND ir.[database_id] = @database_id AND ir.[update_id] = @update_id;

UPDATE ir SET [parent_id] = p.[procedure_id]
FROM [tmp_import_reports] ir
INNER JOIN [procedures] p ON ir.[parent_object_external_id] = p.[external_id]
    AND ir.[parent_object_type] = p.[object_type] AND ir.[database_id] = p.[database_id]
WHERE ir.[parent_id] IS NULL AND ir.[database_id] = @database_id AND ir.[update_id] = @update_id;

UPDATE ir SET [parent_id] = p.[procedure_id]
FROM [tmp_import_reports] ir
INNER JOIN [procedures] p ON ir.[parent_object_name] = p.[name] AND ir.[parent_object_schema] = p.[schema]
    AND ir.[parent_object_type] = p.[object_type] AND ir.[database_id] = p.[database_id]
WHERE ir.[parent_id] IS NULL AND ir.[parent_object_external_id] IS NULL
    AND ir.[database_id] = @database_id AND ir.[update_id] = @update_id;

UPDATE ir SET [parent_id] = r.[report_id]
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[parent_object_external_id] = r.[external_id]
    AND ir.[parent_object_type] = r.[object_type] AND ir.[database_id] = r.[database_id]
WHERE ir.[parent_id] IS NULL AND ir.[database_id] = @database_id AND ir.[update_id] = @update_id;

UPDATE ir SET [parent_id] = r.[report_id]
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[parent_object_name] = r.[name] AND ir.[parent_object_schema] = r.[schema]
    AND ir.[parent_object_type] = r.[object_type] AND ir.[database_id] = r.[database_id]
WHERE ir.[parent_id] IS NULL AND ir.[parent_object_external_id] IS NULL
    AND ir.[database_id] = @database_id AND ir.[update_id] = @update_id;
