-- Finds the parent of each staged procedure that names one: in tables, then procedures, then reports of the
-- documentation, each by external id and type, else (no parent external id) by name, schema and type; the first found
-- wins.
UPDATE ip SET [parent_id] = t.[table_id]
FROM [tmp_import_procedures] ip
INNER JOIN [tables] t ON ip.[parent_object_external_id] = t.[external_id]
    AND ip.[parent_object_type] = t.[object_type] AND ip.[database_id] = t.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;

UPDATE ip SET [parent_id] = t.[table_id]
FROM [tmp_import_procedures] ip
INNER JOIN [tables] t ON ip.[parent_object_name] = t.[name] AND ip.[parent_object_schema] = t.[schema]
    AND ip.[parent_object_type] = t.[object_type] AND ip.[database_id] = t.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[parent_object_external_id] IS NULL
    AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;

UPDATE ip SET [parent_id] = p.[procedure_id]
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[parent_object_external_id] = p.[external_id]
    AND ip.[parent_object_type] = p.[object_type] AND ip.[database_id] = p.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;

UPDATE ip SET [parent_id] = p.[procedure_id]
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[parent_object_name] = p.[name] AND ip.[parent_object_schema] = p.[schema]
    AND ip.[parent_object_type] = p.[object_type] AND ip.[database_id] = p.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[parent_object_external_id] IS NULL
    AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;

UPDATE ip SET [parent_id] = r.[report_id]
FROM [tmp_import_procedures] ip
INNER JOIN [reports] r ON ip.[parent_object_external_id] = r.[external_id]
    AND ip.[parent_object_type] = r.[object_type] AND ip.[database_id] = r.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;

UPDATE ip SET [parent_id] = r.[report_id]
FROM [tmp_import_procedures] ip
INNER JOIN [reports] r ON ip.[parent_object_name] = r.[name] AND ip.[parent_object_schema] = r.[schema]
    AND ip.[parent_object_type] = r.[object_type] AND ip.[database_id] = r.[database_id]
WHERE ip.[parent_id] IS NULL AND ip.[parent_object_external_id] IS NULL
    AND ip.[database_id] = @database_id AND ip.[update_id] = @update_id;
