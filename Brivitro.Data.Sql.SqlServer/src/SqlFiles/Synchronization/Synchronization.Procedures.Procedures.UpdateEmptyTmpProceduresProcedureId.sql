-- After the insert, gives the staged procedures still without an id the id of their new procedure (by external id and
-- type, else by name, schema and type) and marks them inserted for the change log.
UPDATE ip
SET [procedure_id] = p.[procedure_id],
    [sct_inserted] = 1
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[external_id] = p.[external_id]
    AND ip.[object_type] = p.[object_type]
    AND ip.[database_id] = p.[database_id]
WHERE ip.[procedure_id] IS NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;

UPDATE ip
SET [procedure_id] = p.[procedure_id],
    [sct_inserted] = 1
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[name] = p.[name]
    AND COALESCE(ip.[schema], '') = COALESCE(p.[schema], '')
    AND ip.[object_type] = p.[object_type]
    AND ip.[database_id] = p.[database_id]
WHERE ip.[procedure_id] IS NULL
    AND ip.[external_id] IS NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;
