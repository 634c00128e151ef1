-- Matches the staged triggers to the repository: their table among this import's tables (by name and schema, a NULL
-- schema matching an empty one and a missing object type any type) and the trigger of the same name on it.
UPDATE itr
SET [table_id] = t.[table_id],
    [trigger_id] = tr.[trigger_id]
FROM [tmp_import_triggers] itr
INNER JOIN [tables] t ON itr.[object_name] = t.[name]
    AND COALESCE(itr.[object_schema], '') = COALESCE(t.[schema], '')
    AND (itr.[object_type] IS NULL OR itr.[object_type] = t.[object_type])
    AND itr.[database_id] = t.[database_id]
LEFT JOIN [triggers] tr ON itr.[name] = tr.[name]
    AND t.[table_id] = tr.[table_id]
WHERE itr.[table_id] IS NULL
    AND itr.[trigger_id] IS NULL
    AND itr.[update_id] = @update_id
    AND itr.[database_id] = @database_id
    AND t.[update_id] = @update_id;
