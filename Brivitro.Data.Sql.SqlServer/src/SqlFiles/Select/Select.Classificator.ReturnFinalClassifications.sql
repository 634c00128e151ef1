-- The suggestions of the classification run: each column with its table or report and documentation, how its
-- classification was found, the values found for the classificator's five field slots and the column's custom fields as
-- they are now.
SELECT s.[column_id],
    cols.[name] AS [column_name],
    cols.[title] AS [column_title],
    cols.[path] AS [column_path],
    cols.[datatype],
    COALESCE(t.[table_id], r.[report_id]) AS [object_id],
    COALESCE(t.[object_type], r.[object_type]) AS [object_type],
    COALESCE(t.[schema], r.[schema]) AS [object_schema],
    COALESCE(t.[name], r.[name]) AS [object_name],
    COALESCE(t.[title], r.[title]) AS [object_title],
    d.[database_id],
    d.[title] AS [database_title],
    s.[found_by],
    s.[mask_name],
    s.[display_name],
    s.[field_1_value],
    s.[field_2_value],
    s.[field_3_value],
    s.[field_4_value],
    s.[field_5_value]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM #classification_suggestions s
INNER JOIN [columns] cols ON cols.[column_id] = s.[column_id]
LEFT JOIN [tables] t ON t.[table_id] = cols.[table_id]
LEFT JOIN [reports] r ON r.[report_id] = cols.[report_id]
INNER JOIN [databases] d ON d.[database_id] = COALESCE(t.[database_id], r.[database_id])
ORDER BY d.[title], COALESCE(t.[schema], r.[schema]), COALESCE(t.[name], r.[name]), cols.[ordinal_position];
