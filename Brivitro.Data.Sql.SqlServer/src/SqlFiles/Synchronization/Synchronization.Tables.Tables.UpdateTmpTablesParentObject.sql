-- Finds the parent object of each staged table that names one: among tables, then procedures, then reports, each by
-- external id and, where the parent came without one, by name and schema; the first match wins.
UPDATE it SET [parent_id] = t.[table_id]
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[parent_object_external_id] = t.[external_id]
    AND it.[parent_object_type] = t.[object_type] AND it.[database_id] = t.[database_id]
WHERE it.[parent_id] IS NULL AND it.[database_id] = @database_id AND it.[update_id] = @update_id;

UPDATE it SET [parent_id] = t.[table_id]
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[parent_object_name] = t.[name] AND it.[parent_object_schema] = t.[schema]
    AND it.[parent_object_type] = t.[object_type] AND it.[database_id] = t.[database_id]
WHERE it.[parent_id] IS NULL AND it.[parent_object_external_id] IS NULL
    AND it.[database_id] = @database_id AND it.[update_id] = @update_id;

UPDATE it SET [parent_id] = p.[procedure_id]
FROM [tmp_import_tables] it
INNER JOIN [procedures] p ON it.[parent_object_external_id] = p.[external_id]
    AND it.[parent_object_type] = p.[object_type] AND it.[database_id] = p.[database_id]
WHERE it.[parent_id] IS NULL AND it.[database_id] = @database_id AND it.[update_id] = @update_id;

UPDATE it SET [parent_id] = p.[procedure_id]
FROM [tmp_import_tables] it
INNER JOIN [procedures] p ON it.[parent_object_name] = p.[name] AND it.[parent_object_schema] = p.[schema]
    AND it.[parent_object_type] = p.[object_type] AND it.[database_id] = p.[database_id]
WHERE it.[parent_id] IS NULL AND it.[parent_object_external_id] IS NULL
    AND it.[database_id] = @database_id AND it.[update_id] = @update_id;

UPDATE it SET [parent_id] = r.[report_id]
FROM [tmp_import_tables] it
INNER JOIN [reports] r ON it.[parent_object_external_id] = r.[external_id]
    AND it.[parent_object_type] = r.[object_type] AND it.[database_id] = r.[database_id]
WHERE it.[parent_id] IS NULL AND it.[database_id] = @database_id AND it.[update_id] = @update_id;

UPDATE it SET [parent_id] = r.[report_id]
FROM [tmp_import_tables] it
INNER JOIN [reports] r ON it.[parent_object_name] = r.[name] AND it.[parent_object_schema] = r.[schema]
    AND it.[parent_object_type] = r.[object_type] AND it.[database_id] = r.[database_id]
WHERE it.[parent_id] IS NULL AND it.[parent_object_external_id] IS NULL
    AND it.[database_id] = @database_id AND it.[update_id] = @update_id;
