-- Gives the staged reports still without an id the id of their report in the documentation: by external id and type,
-- else (staged without an external id) by name, schema (NULL as empty) and type. Run with @sct_inserted = 1 after the
-- insert, the rows matched now are the new reports and are marked inserted for the change log.
UPDATE ir
SET [report_id] = r.[report_id],
    [sct_inserted] = CASE WHEN @sct_inserted = 1 THEN 1 ELSE ir.[sct_inserted] END
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[external_id] = r.[external_id]
    AND ir.[object_type] = r.[object_type]
    AND ir.[database_id] = r.[database_id]
WHERE ir.[report_id] IS NULL
    AND ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id;

UPDATE ir
SET [report_id] = r.[report_id],
    [sct_inserted] = CASE WHEN @sct_inserted = 1 THEN 1 ELSE ir.[sct_inserted] END
FROM [tmp_import_reports] ir
INNER JOIN [reports] r ON ir.[name] = r.[name]
    AND COALESCE(ir.[schema], '') = COALESCE(r.[schema], '')
    AND ir.[object_type] = r.[object_type]
    AND ir.[database_id] = r.[database_id]
WHERE ir.[report_id] IS NULL
    AND ir.[external_id] IS NULL
    AND ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id;
