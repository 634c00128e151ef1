-- Logs an ADDED change for each staged procedure marked inserted; nothing on a documentation's first import (update of
-- type IMPORT), where every procedure would count as added.
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [procedures_changes] ([database_id], [procedure_id], [schema], [name], [external_id], [object_type],
        [definition], [function_type], [subtype], [operation], [dbms_last_modification_date], [valid_from], [update_id])
    SELECT ip.[database_id], ip.[procedure_id], ip.[schema], ip.[name], ip.[external_id], ip.[object_type],
        ip.[definition], ip.[function_type], ip.[subtype], 'ADDED', ip.[dbms_last_modification_date], GETDATE(), @update_id
    FROM [tmp_import_procedures] ip
    INNER JOIN [procedures] p ON ip.[procedure_id] = p.[procedure_id]
    WHERE ip.[update_id] = @update_id
        AND ip.[database_id] = @database_id
        AND ip.[sct_inserted] = 1;
