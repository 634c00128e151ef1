-- Matches the staged columns of tables to the repository: first their table (by external id, else by name and schema),
-- then the column in it (by external id, else by name and path). A staged column without an object type may belong to
-- a table of any type; a name is used only where no external id came.
UPDATE ic
SET [table_id] = t.[table_id]
FROM [tmp_import_columns] ic
INNER JOIN [tables] t ON ic.[object_external_id] = t.[external_id]
    AND (ic.[object_type] IS NULL OR ic.[object_type] = t.[object_type])
    AND ic.[database_id] = t.[database_id]
WHERE ic.[table_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}));

UPDATE ic
SET [table_id] = t.[table_id]
FROM [tmp_import_columns] ic
INNER JOIN [tables] t ON ic.[object_name] = t.[name]
    AND COALESCE(ic.[object_schema], '') = COALESCE(t.[schema], '')
    AND (ic.[object_type] IS NULL OR ic.[object_type] = t.[object_type])
    AND ic.[database_id] = t.[database_id]
WHERE ic.[table_id] IS NULL
    AND ic.[object_external_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}));

UPDATE ic
SET [column_id] = c.[column_id]
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON c.[external_id] = ic.[external_id]
    AND c.[table_id] = ic.[table_id]
WHERE ic.[column_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id;

UPDATE ic
SET [column_id] = c.[column_id]
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON c.[name] = ic.[name]
    AND ISNULL(c.[path], '') = ISNULL(ic.[path], '')
    AND c.[table_id] = ic.[table_id]
WHERE ic.[column_id] IS NULL
    AND ic.[external_id] IS NULL
    AND ic.[update_id] = @update_id
    AND ic.[database_id] = @database_id;
