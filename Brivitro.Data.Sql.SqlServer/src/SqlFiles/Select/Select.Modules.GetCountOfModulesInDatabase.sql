-- The number of modules of a documentation.
SELECT COUNT(*)
FROM [modules]
WHERE [modules].[database_id] = @database_id
