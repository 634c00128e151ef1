-- Marks deleted the imported parameters of the reports of this update that the import no longer brings (no staged
-- parameter of that name in the report); those already deleted and those a user created are left as they are.
UPDATE par
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [parameters] par
INNER JOIN [reports] r ON par.[report_id] = r.[report_id]
LEFT JOIN (
    SELECT ipar.[name], ipar.[report_id]
    FROM [tmp_import_parameters] ipar
    WHERE ipar.[database_id] = @database_id
        AND ipar.[update_id] = @update_id
) ipar ON par.[name] = ipar.[name]
    AND r.[report_id] = ipar.[report_id]
WHERE ipar.[name] IS NULL
    AND par.[status] <> 'D'
    AND r.[update_id] = @update_id
    AND par.[source] = 'DBMS';
