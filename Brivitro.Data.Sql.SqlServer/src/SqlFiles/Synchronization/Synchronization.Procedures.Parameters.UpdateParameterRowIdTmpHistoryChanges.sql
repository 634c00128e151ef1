-- Points the staged history rows of parameters of procedures at their parameters, now that every staged parameter, new
-- ones too, has its id.
UPDATE tc
SET [row_id] = par.[parameter_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_parameters] ipar ON tc.[tmp_table_row_id] = ipar.[id]
INNER JOIN [procedures] p ON ipar.[procedure_id] = p.[procedure_id]
INNER JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
WHERE tc.[table] = 'parameters'
    AND tc.[update_id] = @update_id
    AND ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND p.[update_id] = @update_id;
