-- Marks in the change log of procedures each procedure whose parameters were added, changed or deleted by this import:
-- a procedure without a change in this update gets an UPDATED one, a procedure with one gets has_parameters_changes.
-- Nothing on a documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [procedures_changes]
    USING (
        SELECT DISTINCT p.[procedure_id], p.[object_type], p.[name], p.[schema], p.[external_id]
        FROM [procedures] p
        WHERE p.[database_id] = @database_id
            AND (EXISTS (SELECT 1 FROM [tmp_import_parameters] ipar
                    WHERE ipar.[procedure_id] = p.[procedure_id] AND ipar.[update_id] = @update_id AND ipar.[database_id] = @database_id
                        AND (ipar.[sct_inserted] = 1 OR ipar.[sct_updated] = 1))
                OR (p.[update_id] = @update_id AND EXISTS (SELECT 1 FROM [parameters] par
                    WHERE par.[procedure_id] = p.[procedure_id] AND par.[update_id] = @update_id AND par.[status] = 'D')))
    ) AS source
    ON [procedures_changes].[procedure_id] = source.[procedure_id]
        AND [procedures_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [procedure_id], [database_id], [schema], [name], [object_type], [external_id], [operation],
            [has_parameters_changes])
        VALUES (@update_id, source.[procedure_id], @database_id, source.[schema], source.[name], source.[object_type],
            source.[external_id], 'UPDATED', 1)
    WHEN MATCHED THEN
        UPDATE SET [has_parameters_changes] = 1;
