-- The types of the objects (not deleted) of the documentations the caller lists, or of all of them.
SELECT DISTINCT [procedures].[object_type]
FROM [procedures]
WHERE (@get_for_all_databases = 1 OR [procedures].[database_id] IN ({@CUSTOM_PARAMETER_DATABASE_IDS}))
    AND ISNULL([procedures].[status], 'A') <> 'D'
    AND [procedures].[object_type] IS NOT NULL
