-- The descriptions to write back to the source as extended properties: each active object of the documentation of the
-- given types, and each of its active columns, with its plain description.
SELECT t.[schema], t.[name], t.[object_type], CAST(NULL AS nvarchar(max)) AS [column_name],
    'MS_Description' AS [property_name], t.[description_plain] AS [value]
FROM [tables] t
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
UNION ALL
SELECT t.[schema], t.[name], t.[object_type], c.[name] AS [column_name],
    'MS_Description' AS [property_name], c.[description] AS [value]
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
    AND ISNULL(c.[status], 'A') <> 'D'
UNION ALL
SELECT p.[schema], p.[name], p.[object_type], CAST(NULL AS nvarchar(max)) AS [column_name],
    'MS_Description' AS [property_name], p.[description_plain] AS [value]
FROM [procedures] p
WHERE p.[database_id] = @database_id
    AND p.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(p.[status], 'A') <> 'D'
ORDER BY [schema], [name], [column_name];
