-- The columns (not deleted) that hold a value in one of the given custom fields (every column when none is given), each
-- with its table or report and documentation and its custom fields.
SELECT c.[column_id],
    c.[name] AS [column_name],
    c.[title] AS [column_title],
    c.[path] AS [column_path],
    c.[datatype],
    COALESCE(t.[table_id], r.[report_id]) AS [object_id],
    COALESCE(t.[object_type], r.[object_type]) AS [object_type],
    COALESCE(t.[schema], r.[schema]) AS [object_schema],
    COALESCE(t.[name], r.[name]) AS [object_name],
    COALESCE(t.[title], r.[title]) AS [object_title],
    d.[database_id],
    d.[title] AS [database_title]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] c
LEFT JOIN [tables] t ON t.[table_id] = c.[table_id]
LEFT JOIN [reports] r ON r.[report_id] = c.[report_id]
INNER JOIN [databases] d ON d.[database_id] = COALESCE(t.[database_id], r.[database_id])
WHERE ISNULL(c.[status], 'A') <> 'D'
    AND ({@CUSTOM_PARAMETER_CONDITION})
ORDER BY d.[title], COALESCE(t.[schema], r.[schema]), COALESCE(t.[name], r.[name]), c.[ordinal_position];
