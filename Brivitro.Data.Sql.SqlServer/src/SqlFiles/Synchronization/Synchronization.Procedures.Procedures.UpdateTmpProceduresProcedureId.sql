-- Gives the staged procedures still without an id the id of their procedure in the documentation: by external id and
-- type, else (staged without an external id) by name, schema (NULL as empty) and type. Run with @sct_inserted = 1 after
-- the insert, the rows matched now are the new procedures and are marked inserted for the change log.
UPDATE ip
SET [procedure_id] = p.[procedure_id],
    [sct_inserted] = CASE WHEN @sct_inserted = 1 THEN 1 ELSE ip.[sct_inserted] END
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[external_id] = p.[external_id]
    AND ip.[object_type] = p.[object_type]
    AND ip.[database_id] = p.[database_id]
WHERE ip.[procedure_id] IS NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;

UPDATE ip
SET [procedure_id] = p.[procedure_id],
    [sct_inserted] = CASE WHEN @sct_inserted = 1 THEN 1 ELSE ip.[sct_inserted] END
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[name] = p.[name]
    AND COALESCE(ip.[schema], '') = COALESCE(p.[schema], '')
    AND ip.[object_type] = p.[object_type]
    AND ip.[database_id] = p.[database_id]
WHERE ip.[procedure_id] IS NULL
    AND ip.[external_id] IS NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;
