-- The types of the objects (not deleted) of the documentations the caller lists.
SELECT DISTINCT [reports].[object_type]
FROM [reports]
WHERE [reports].[database_id] IN ({@CUSTOM_PARAMETER_IDS})
    AND ISNULL([reports].[status], 'A') <> 'D'
    AND [reports].[object_type] IS NOT NULL
