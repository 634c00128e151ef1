-- Logs a DELETED change for each column of a report of this update that the update marked deleted.
INSERT INTO [columns_changes] ([column_id], [report_id], [database_id], [table_schema], [table_name], [ordinal_position],
    [column_name], [path], [parent_id], [level], [item_type], [datatype], [data_length], [nullable], [default_value],
    [is_identity], [is_computed], [computed_formula], [operation], [valid_to], [update_id], [external_id])
SELECT c.[column_id], r.[report_id], @database_id, r.[schema], r.[name], c.[ordinal_position],
    c.[name], c.[path], c.[parent_id], c.[level], c.[item_type], c.[datatype], c.[data_length], c.[nullable], c.[default_value],
    c.[is_identity], c.[is_computed], c.[computed_formula], 'DELETED', GETDATE(), @update_id, c.[external_id]
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
WHERE c.[update_id] = @update_id
    AND c.[status] = 'D'
    AND r.[database_id] = @database_id
    AND r.[update_id] = @update_id;
