-- Logs an UPDATED change, with the repository's values as the before values, for each staged column of a report of this
-- update marked updated; runs before UpdateColumns overwrites them. Nothing on a documentation's first import (update of
-- type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [columns_changes] ([column_id], [report_id], [database_id], [table_schema], [table_name], [ordinal_position],
        [column_name], [path], [parent_id], [level], [item_type], [datatype], [data_length], [nullable], [default_value],
        [is_identity], [is_computed], [computed_formula], [before_parent_id], [before_path], [before_level],
        [before_item_type], [before_ordinal_position], [before_column_name], [before_datatype], [before_data_length],
        [before_nullable], [before_default_value], [before_is_identity], [before_is_computed], [before_computed_formula],
        [operation], [valid_from], [update_id], [external_id], [before_external_id])
    SELECT ic.[column_id], r.[report_id], @database_id, r.[schema], r.[name], ic.[ordinal_position],
        ic.[name], ic.[path], c.[parent_id], ic.[level], ic.[item_type], ic.[datatype], ic.[data_length], ic.[nullable], ic.[default_value],
        ic.[is_identity], ic.[is_computed], ic.[computed_formula], c.[parent_id], c.[path], c.[level],
        c.[item_type], c.[ordinal_position], c.[name], c.[datatype], c.[data_length],
        c.[nullable], c.[default_value], c.[is_identity], c.[is_computed], c.[computed_formula],
        'UPDATED', GETDATE(), @update_id, ic.[external_id], c.[external_id]
    FROM [tmp_import_columns] ic
    INNER JOIN [reports] r ON ic.[report_id] = r.[report_id]
    INNER JOIN [columns] c ON ic.[column_id] = c.[column_id]
    WHERE ic.[update_id] = @update_id
        AND ic.[database_id] = @database_id
        AND ic.[sct_updated] = 1
        AND r.[update_id] = @update_id;
