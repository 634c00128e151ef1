-- Matches the staged tables of this import to the repository's: by external id first, then by name and schema (a NULL
-- schema matching an empty one) for the rows that came without an external id.
UPDATE it
SET [table_id] = t.[table_id]
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[external_id] = t.[external_id]
    AND it.[object_type] = t.[object_type]
    AND it.[database_id] = t.[database_id]
WHERE it.[table_id] IS NULL
    AND it.[update_id] = @update_id
    AND it.[database_id] = @database_id;

UPDATE it
SET [table_id] = t.[table_id]
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[name] = t.[name]
    AND COALESCE(it.[schema], '') = COALESCE(t.[schema], '')
    AND it.[object_type] = t.[object_type]
    AND it.[database_id] = t.[database_id]
WHERE it.[table_id] IS NULL
    AND it.[external_id] IS NULL
    AND it.[update_id] = @update_id
    AND it.[database_id] = @database_id;
