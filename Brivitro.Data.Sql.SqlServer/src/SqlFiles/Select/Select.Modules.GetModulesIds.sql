-- The ids of the modules of a documentation.
SELECT [modules].[module_id]
FROM [modules]
WHERE [modules].[database_id] = @database_id
ORDER BY [modules].[ordinal_position], [modules].[title]
