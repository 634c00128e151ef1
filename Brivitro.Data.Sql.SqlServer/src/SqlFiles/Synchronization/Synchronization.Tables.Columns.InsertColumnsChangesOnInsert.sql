-- Logs an ADDED change for each staged column of this import's tables marked inserted; nothing on a documentation's
-- first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [columns_changes] ([column_id], [table_id], [database_id], [table_schema], [table_name], [ordinal_position],
        [column_name], [path], [parent_id], [level], [item_type], [datatype], [data_length], [nullable], [default_value],
        [is_identity], [is_computed], [computed_formula], [operation], [valid_from], [update_id], [external_id])
    SELECT ic.[column_id], t.[table_id], @database_id, t.[schema], t.[name], ic.[ordinal_position],
        ic.[name], ic.[path], c.[parent_id], ic.[level], ic.[item_type], ic.[datatype], ic.[data_length], ISNULL(ic.[nullable], 0),
        ic.[default_value], ISNULL(ic.[is_identity], 0), ISNULL(ic.[is_computed], 0), ic.[computed_formula],
        'ADDED', GETDATE(), @update_id, ic.[external_id]
    FROM [tmp_import_columns] ic
    INNER JOIN [tables] t ON ic.[table_id] = t.[table_id]
    INNER JOIN [columns] c ON ic.[column_id] = c.[column_id]
    WHERE ic.[update_id] = @update_id
        AND ic.[database_id] = @database_id
        AND ic.[sct_inserted] = 1
        AND t.[update_id] = @update_id;
