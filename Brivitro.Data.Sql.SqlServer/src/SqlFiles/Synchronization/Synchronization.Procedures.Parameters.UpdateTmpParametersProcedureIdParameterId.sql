-- Gives the staged parameters of procedures their procedure (by the object's external id, else, staged without one, by
-- its name and schema, NULL as empty; of the staged type when one is given) and then the id of the parameter of that
-- name, where they have none yet.
UPDATE ipar
SET [procedure_id] = p.[procedure_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [procedures] p ON ipar.[object_external_id] = p.[external_id]
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] = p.[object_type])
    AND ipar.[database_id] = p.[database_id]
WHERE ipar.[procedure_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}));

UPDATE ipar
SET [procedure_id] = p.[procedure_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [procedures] p ON ipar.[object_name] = p.[name]
    AND COALESCE(ipar.[object_schema], '') = COALESCE(p.[schema], '')
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] = p.[object_type])
    AND ipar.[database_id] = p.[database_id]
WHERE ipar.[procedure_id] IS NULL
    AND ipar.[object_external_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}));

UPDATE ipar
SET [parameter_id] = par.[parameter_id]
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON par.[name] = ipar.[name]
    AND par.[procedure_id] = ipar.[procedure_id]
WHERE ipar.[parameter_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}));
