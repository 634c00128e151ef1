-- Marks in the change log of procedures each procedure whose parameters changed in this import: a procedure without a
-- change in this update gets an UPDATED one, and has_parameters_changes is set. Nothing on a documentation's first
-- import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    MERGE [procedures_changes]
    USING (
        SELECT p.[procedure_id], p.[database_id], p.[schema], p.[name], p.[object_type], p.[subtype], p.[function_type],
            p.[external_id]
        FROM [procedures] p
        WHERE EXISTS (SELECT 1 FROM [parameters_changes] pc WHERE pc.[procedure_id] = p.[procedure_id] AND pc.[update_id] = @update_id)
    ) AS source
    ON [procedures_changes].[procedure_id] = source.[procedure_id]
        AND [procedures_changes].[update_id] = @update_id
    WHEN NOT MATCHED BY TARGET THEN
        INSERT ([update_id], [procedure_id], [database_id], [schema], [name], [object_type], [subtype], [function_type],
            [external_id], [operation], [has_parameters_changes], [created_by])
        VALUES (@update_id, source.[procedure_id], source.[database_id], source.[schema], source.[name], source.[object_type],
            source.[subtype], source.[function_type], source.[external_id], 'UPDATED', 1, @created_by)
    WHEN MATCHED THEN
        UPDATE SET [has_parameters_changes] = 1;
