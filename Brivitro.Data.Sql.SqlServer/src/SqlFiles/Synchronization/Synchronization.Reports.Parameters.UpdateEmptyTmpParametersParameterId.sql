-- After the insert, gives the staged parameters of reports still without an id the id of their new parameter (by
-- name in the report) and marks them inserted for the change log.
UPDATE ipar
SET [parameter_id] = par.[parameter_id],
    [sct_inserted] = 1
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON ipar.[name] = par.[name]
    AND par.[report_id] = ipar.[report_id]
WHERE ipar.[parameter_id] IS NULL
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id;
