-- Flags the staged columns for the change log while the repository still holds the old values: updated when an active
-- imported column changed a property (NULL taken as empty); inserted when the source brings back a column deleted in
-- the repository or one a user created.
UPDATE ic
SET [sct_updated] = 1
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON ic.[column_id] = c.[column_id]
WHERE ic.[database_id] = @database_id
    AND ic.[update_id] = @update_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}))
    AND c.[status] = 'A'
    AND c.[source] = 'DBMS'
    AND (ISNULL(ic.[datatype], '') <> ISNULL(c.[datatype], '')
        OR ISNULL(ic.[data_length], '') <> ISNULL(c.[data_length], '')
        OR ISNULL(ic.[nullable], 0) <> ISNULL(c.[nullable], 0)
        OR ISNULL(ic.[default_value], '') <> ISNULL(c.[default_value], '')
        OR ISNULL(ic.[is_identity], 0) <> c.[is_identity]
        OR ISNULL(ic.[is_computed], 0) <> c.[is_computed]
        OR ISNULL(ic.[computed_formula], '') <> ISNULL(c.[computed_formula], '')
        OR ISNULL(ic.[path], '') <> ISNULL(c.[path], '')
        OR ISNULL(ic.[level], 0) <> c.[level]
        OR ISNULL(ic.[item_type], '') <> ISNULL(c.[item_type], '')
        OR ic.[name] <> c.[name]);

UPDATE ic
SET [sct_inserted] = 1
FROM [tmp_import_columns] ic
INNER JOIN [columns] c ON ic.[column_id] = c.[column_id]
WHERE ic.[database_id] = @database_id
    AND ic.[update_id] = @update_id
    AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}))
    AND (c.[status] = 'D' OR c.[source] = 'USER');
