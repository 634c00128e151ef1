-- The descriptions to write back to the source as comments: each active object of the documentation of the given
-- types (views under the kind of view the caller names), and each of its active columns, with its plain description.
SELECT t.[schema], t.[name], CASE WHEN t.[object_type] = 'VIEW' THEN @view_type ELSE t.[object_type] END AS [object_type],
    CAST(NULL AS nvarchar(max)) AS [column_name], t.[description_plain] AS [value]
FROM [tables] t
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
UNION ALL
SELECT t.[schema], t.[name], CASE WHEN t.[object_type] = 'VIEW' THEN @view_type ELSE t.[object_type] END AS [object_type],
    c.[name] AS [column_name], c.[description] AS [value]
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
    AND ISNULL(c.[status], 'A') <> 'D'
ORDER BY [schema], [name], [column_name];
