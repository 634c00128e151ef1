-- Logs an UPDATED change, with the repository's values as the before values, for each staged parameter of a procedure
-- of this update marked updated; runs before UpdateParameters overwrites them. Nothing on a documentation's first import
-- (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [parameters_changes] ([database_id], [parameter_id], [procedure_id], [ordinal_position], [parameter_mode],
        [name], [datatype], [data_length], [before_ordinal_position], [before_parameter_mode], [before_datatype],
        [before_data_length], [operation], [valid_from], [update_id])
    SELECT ipar.[database_id], ipar.[parameter_id], ipar.[procedure_id], ipar.[ordinal_position], ipar.[parameter_mode],
        ipar.[name], ipar.[datatype], ipar.[data_length], par.[ordinal_position], par.[parameter_mode], par.[datatype],
        par.[data_length], 'UPDATED', GETDATE(), @update_id
    FROM [tmp_import_parameters] ipar
    INNER JOIN [procedures] p ON ipar.[procedure_id] = p.[procedure_id]
    INNER JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
    WHERE ipar.[update_id] = @update_id
        AND ipar.[database_id] = @database_id
        AND ipar.[sct_updated] = 1
        AND p.[update_id] = @update_id;
