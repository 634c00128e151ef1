-- Logs a DELETED change for each column of this import's tables that DeleteColumns marked deleted in this update.
INSERT INTO [columns_changes] ([column_id], [table_id], [database_id], [table_schema], [table_name], [ordinal_position],
    [column_name], [path], [parent_id], [level], [item_type], [datatype], [data_length], [nullable], [default_value],
    [is_identity], [is_computed], [computed_formula], [operation], [valid_from], [update_id], [external_id])
SELECT c.[column_id], t.[table_id], @database_id, t.[schema], t.[name], c.[ordinal_position],
    c.[name], c.[path], c.[parent_id], c.[level], c.[item_type], c.[datatype], c.[data_length], ISNULL(c.[nullable], 0),
    c.[default_value], c.[is_identity], c.[is_computed], c.[computed_formula],
    'DELETED', GETDATE(), @update_id, c.[external_id]
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
WHERE c.[update_id] = @update_id
    AND c.[status] = 'D'
    AND t.[database_id] = @database_id
    AND t.[update_id] = @update_id;
