-- Logs an ADDED change for each staged parameter of a report of this update marked inserted; nothing on a
-- documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [parameters_changes] ([database_id], [parameter_id], [report_id], [ordinal_position], [parameter_mode],
        [name], [datatype], [data_length], [operation], [valid_from], [update_id])
    SELECT ipar.[database_id], ipar.[parameter_id], ipar.[report_id], ipar.[ordinal_position], ipar.[parameter_mode],
        ipar.[name], ipar.[datatype], ipar.[data_length], 'ADDED', GETDATE(), @update_id
    FROM [tmp_import_parameters] ipar
    INNER JOIN [reports] r ON ipar.[report_id] = r.[report_id]
    INNER JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
    WHERE ipar.[update_id] = @update_id
        AND ipar.[database_id] = @database_id
        AND ipar.[sct_inserted] = 1
        AND r.[update_id] = @update_id;
