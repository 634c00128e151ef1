-- Gives the staged parameters of reports their report (by the object's external id, else, staged without one, by
-- its name and schema, NULL as empty; of the staged type when one is given) and then the id of the parameter of that
-- name, where they have none yet.
UPDATE ipar
SET [report_id] = r.[report_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [reports] r ON ipar.[object_external_id] = r.[external_id]
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] = r.[object_type])
    AND ipar.[database_id] = r.[database_id]
WHERE ipar.[report_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}));

UPDATE ipar
SET [report_id] = r.[report_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [reports] r ON ipar.[object_name] = r.[name]
    AND COALESCE(ipar.[object_schema], '') = COALESCE(r.[schema], '')
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] = r.[object_type])
    AND ipar.[database_id] = r.[database_id]
WHERE ipar.[report_id] IS NULL
    AND ipar.[object_external_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}));

UPDATE ipar
SET [parameter_id] = par.[parameter_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON par.[name] = ipar.[name]
    AND par.[report_id] = ipar.[report_id]
WHERE ipar.[parameter_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}));
