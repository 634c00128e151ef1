-- Matches the staged columns of reports to the repository: first their report (by the object's external id, else by its
-- name and schema, NULL as empty), then the column in it (by external id and parent external id, else by name and
-- path). A staged column without an object type may belong to a report of any type; a name is used only where no
-- external id came.
UPDATE ic
SET [report_id] = r.[report_id]
FROM [tmp_import_columns] ic
INNER JOIN [reports] r ON ic.[object_external_id] = r.[external_id]
    AND (ic.[object_type] IS NULL OR ic.[object_type] = r.[object_type])
    AND ic.[database_id] = r.[database_id]
WHERE ic.[report_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}));

UPDATE ic
SET [report_id] = r.[report_id]
FROM [tmp_import_columns] ic
INNER JOIN [reports] r ON ic.[object_name] = r.[name]
    AND COALESCE(ic.[object_schema], '') = COALESCE(r.[schema], '')
    AND (ic.[object_type] IS NULL OR ic.[object_type] = r.[object_type])
    AND ic.[database_id] = r.[database_id]
WHERE ic.[report_id] IS NULL
    AND ic.[object_external_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}));

UPDATE ic
SET [column_id] = c.[column_id]
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON c.[external_id] = ic.[external_id]
    AND COALESCE(c.[parent_external_id], '') = COALESCE(ic.[parent_external_id], '')
    AND c.[report_id] = ic.[report_id]
WHERE ic.[column_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id;

UPDATE ic
SET [column_id] = c.[column_id]
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON c.[name] = ic.[name]
    AND ISNULL(c.[path], '') = ISNULL(ic.[path], '')
    AND c.[report_id] = ic.[report_id]
WHERE ic.[column_id] IS NULL
    AND ic.[external_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id;
