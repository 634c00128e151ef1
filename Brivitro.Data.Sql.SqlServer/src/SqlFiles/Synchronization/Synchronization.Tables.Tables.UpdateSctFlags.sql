-- Flags the staged tables for the change log while the repository still holds the old values: updated when an active
-- imported table changed its schema, name, subtype or definition (NULL taken as empty); inserted when the source brings
-- back a table deleted in the repository or one a user created.
UPDATE it
SET [sct_updated] = 1
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[table_id] = t.[table_id]
WHERE it.[database_id] = @database_id
    AND it.[update_id] = @update_id
    AND it.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND t.[status] = 'A'
    AND it.[status] <> 'D'
    AND t.[source] = 'DBMS'
    AND (ISNULL(t.[schema], '') <> ISNULL(it.[schema], '')
        OR ISNULL(t.[name], '') <> ISNULL(it.[name], '')
        OR ISNULL(t.[subtype], '') <> ISNULL(it.[subtype], '')
        OR ISNULL(t.[definition], '') <> ISNULL(it.[definition], ''));

UPDATE it
SET [sct_inserted] = 1
FROM [tmp_import_tables] it
INNER JOIN [tables] t ON it.[table_id] = t.[table_id]
WHERE it.[database_id] = @database_id
    AND it.[update_id] = @update_id
    AND it.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    AND it.[status] = 'A'
    AND (t.[status] = 'D' OR t.[source] = 'USER');
