-- After the insert, gives the staged columns still without a column id the id of their new column (by external id,
-- else by name and path) and marks them inserted for the change log.
UPDATE ic
SET [column_id] = c.[column_id],
    [sct_inserted] = 1
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON ic.[external_id] = c.[external_id]
    AND ic.[table_id] = c.[table_id]
WHERE ic.[column_id] IS NULL
    AND ic.[database_id] = @database_id
    AND ic.[update_id] = @update_id;

UPDATE ic
SET [column_id] = c.[column_id],
    [sct_inserted] = 1
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON ic.[name] = c.[name]
    AND ISNULL(ic.[path], '') = ISNULL(c.[path], '')
    AND ic.[table_id] = c.[table_id]
WHERE ic.[column_id] IS NULL
    AND ic.[external_id] IS NULL
    AND ic.[database_id] = @database_id
    AND ic.[update_id] = @update_id;
