-- The values of a custom field to write back to the source as extended properties (under the property name the
-- documentation gives the field): each active object of the documentation of the given types, and each of its
-- active columns, with its value in the field.
SELECT t.[schema], t.[name], t.[object_type], CAST(NULL AS nvarchar(max)) AS [column_name],
    dcf.[extended_property] AS [property_name], t.{@CUSTOM_PARAMETER_CUSTOM_FIELD} AS [value]
FROM [tables] t
INNER JOIN [documentation_custom_fields] dcf ON dcf.[database_id] = t.[database_id]
    AND dcf.[custom_field_id] IN ({@CUSTOM_PARAMETER_CUSTOM_FIELDS_IDS})
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
    AND NULLIF(dcf.[extended_property], '') IS NOT NULL
UNION ALL
SELECT t.[schema], t.[name], t.[object_type], c.[name] AS [column_name],
    dcf.[extended_property] AS [property_name], c.{@CUSTOM_PARAMETER_CUSTOM_FIELD} AS [value]
FROM [columns] c
INNER JOIN [tables] t ON t.[table_id] = c.[table_id]
INNER JOIN [documentation_custom_fields] dcf ON dcf.[database_id] = t.[database_id]
    AND dcf.[custom_field_id] IN ({@CUSTOM_PARAMETER_CUSTOM_FIELDS_IDS})
WHERE t.[database_id] = @database_id
    AND t.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(t.[status], 'A') <> 'D'
    AND ISNULL(c.[status], 'A') <> 'D'
    AND NULLIF(dcf.[extended_property], '') IS NOT NULL
UNION ALL
SELECT p.[schema], p.[name], p.[object_type], CAST(NULL AS nvarchar(max)) AS [column_name],
    dcf.[extended_property] AS [property_name], p.{@CUSTOM_PARAMETER_CUSTOM_FIELD} AS [value]
FROM [procedures] p
INNER JOIN [documentation_custom_fields] dcf ON dcf.[database_id] = p.[database_id]
    AND dcf.[custom_field_id] IN ({@CUSTOM_PARAMETER_CUSTOM_FIELDS_IDS})
WHERE p.[database_id] = @database_id
    AND p.[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND ISNULL(p.[status], 'A') <> 'D'
    AND NULLIF(dcf.[extended_property], '') IS NOT NULL
ORDER BY [schema], [name], [column_name];
