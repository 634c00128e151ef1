-- Marks deleted the imported parameters of the procedures of this update that the import no longer brings (no staged
-- parameter of that name in the procedure); those already deleted and those a user created are left as they are.
UPDATE par
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [parameters] par
INNER JOIN [procedures] p ON par.[procedure_id] = p.[procedure_id]
LEFT JOIN (
    SELECT ipar.[name], ipar.[procedure_id]
    FROM [tmp_import_parameters] ipar
    WHERE ipar.[database_id] = @database_id
        AND ipar.[update_id] = @update_id
) ipar ON par.[name] = ipar.[name]
    AND p.[procedure_id] = ipar.[procedure_id]
WHERE ipar.[name] IS NULL
    AND par.[status] <> 'D'
    AND p.[update_id] = @update_id
    AND par.[source] = 'DBMS';
