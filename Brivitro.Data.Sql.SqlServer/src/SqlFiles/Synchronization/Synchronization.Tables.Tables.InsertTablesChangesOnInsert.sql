-- Logs an ADDED change for each staged table marked inserted; nothing on a documentation's first import (update of
-- type IMPORT), where every table would count as added.
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [tables_changes] ([table_id], [database_id], [schema], [name], [object_type], [subtype], [definition],
        [dbms_last_modification_date], [operation], [valid_from], [update_id], [external_id])
    SELECT t.[table_id], @database_id, it.[schema], it.[name], it.[object_type], it.[subtype], it.[definition],
        it.[dbms_last_modification_date], 'ADDED', GETDATE(), @update_id, it.[external_id]
    FROM [tmp_import_tables] it
    INNER JOIN [tables] t ON it.[table_id] = t.[table_id]
    WHERE it.[update_id] = @update_id
        AND it.[database_id] = @database_id
        AND it.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
        AND it.[sct_inserted] = 1;
