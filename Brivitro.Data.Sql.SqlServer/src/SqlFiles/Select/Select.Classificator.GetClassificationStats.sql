-- How many columns (not deleted) each documentation has, counted by the value of the given custom field when one is
-- named (else the value is null and the columns are counted together).
SELECT [stats].[database_id],
    [stats].[database_title],
    {@CUSTOM_PARAMETER_CUSTOM_FIELD_FIELD_NAME} AS [field_value],
    COUNT(*) AS [columns_count]
FROM (
    SELECT d.[database_id],
        d.[title] AS [database_title],
        {@CUSTOM_PARAMETER_CUSTOM_FIELD_COLUMN_FIELD_NAME} AS [field_name]
    FROM [columns] c
    LEFT JOIN [tables] t ON t.[table_id] = c.[table_id]
    LEFT JOIN [reports] r ON r.[report_id] = c.[report_id]
    INNER JOIN [databases] d ON d.[database_id] = COALESCE(t.[database_id], r.[database_id])
    WHERE ISNULL(c.[status], 'A') <> 'D'
) [stats]
GROUP BY [stats].[database_id], [stats].[database_title] {@CUSTOM_PARAMETER_GROUP_BY_CUSTOM_FIELD_FIELD_NAME}
ORDER BY [stats].[database_title], [stats].[database_id];
