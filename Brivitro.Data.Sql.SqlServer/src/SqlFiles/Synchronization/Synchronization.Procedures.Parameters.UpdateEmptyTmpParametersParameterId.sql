-- After the insert, gives the staged parameters of procedures still without an id the id of their new parameter (by
-- name in the procedure) and marks them inserted for the change log.
UPDATE ipar
SET [parameter_id] = par.[parameter_id],
    [sct_inserted] = 1
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON ipar.[name] = par.[name]
    AND par.[procedure_id] = ipar.[procedure_id]
WHERE ipar.[parameter_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND (ipar.[object_type] IS NULL OR ipar.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}));
