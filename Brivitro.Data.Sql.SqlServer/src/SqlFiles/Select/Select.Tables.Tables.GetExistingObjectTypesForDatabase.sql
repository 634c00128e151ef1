-- The types of the objects (not deleted) of the documentations the caller lists, or of all of them.
SELECT DISTINCT [tables].[object_type]
FROM [tables]
WHERE (@get_for_all_databases = 1 OR [tables].[database_id] IN ({@CUSTOM_PARAMETER_DATABASE_IDS}))
    AND ISNULL([tables].[status], 'A') <> 'D'
    AND [tables].[object_type] IS NOT NULL
