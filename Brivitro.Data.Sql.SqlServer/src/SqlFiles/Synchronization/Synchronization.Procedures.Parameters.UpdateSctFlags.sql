-- Flags the staged parameters of procedures for the change log while the repository still holds the old values:
-- updated when an active imported parameter changed its position, mode, data type or length (NULL taken as empty);
-- inserted when the source brings back a parameter deleted in the repository or one a user created.
UPDATE ipar
SET [sct_updated] = 1
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
WHERE ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND ipar.[procedure_id] IS NOT NULL
    AND par.[status] = 'A'
    AND par.[source] = 'DBMS'
    AND (ISNULL(par.[ordinal_position], '') <> ISNULL(ipar.[ordinal_position], '')
        OR ISNULL(par.[parameter_mode], '') <> ISNULL(ipar.[parameter_mode], '')
        OR ISNULL(par.[datatype], '') <> ISNULL(ipar.[datatype], '')
        OR ISNULL(par.[data_length], '') <> ISNULL(ipar.[data_length], ''));

UPDATE ipar
SET [sct_inserted] = 1
FROM [tmp_import_parameters] ipar
INNER JOIN [parameters] par ON ipar.[parameter_id] = par.[parameter_id]
WHERE ipar.[database_id] = @database_id
    AND ipar.[update_id] = @update_id
    AND ipar.[procedure_id] IS NOT NULL
    AND (par.[status] = 'D' OR par.[source] = 'USER');
