-- After the insert, gives the staged tables still without an id the id of their new table (by external id, else by name
-- and schema) and marks them inserted for the change log.
UPDATE it
SET [table_id] = ISNULL(ext_t.[table_id], nam_t.[table_id]),
    [sct_inserted] = 1
FROM [tmp_import_tables] it
LEFT JOIN [tables] ext_t ON it.[external_id] = ext_t.[external_id]
    AND it.[object_type] = ext_t.[object_type]
    AND it.[database_id] = ext_t.[database_id]
LEFT JOIN [tables] nam_t ON it.[name] = nam_t.[name]
    AND COALESCE(it.[schema], '') = COALESCE(nam_t.[schema], '')
    AND it.[object_type] = nam_t.[object_type]
    AND it.[database_id] = nam_t.[database_id]
WHERE it.[table_id] IS NULL
    AND it.[database_id] = @database_id
    AND it.[update_id] = @update_id
    AND ISNULL(ext_t.[table_id], nam_t.[table_id]) IS NOT NULL;
