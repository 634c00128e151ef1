-- The databases of the server that the login may open and that hold a repository (a version table).
SELECT [name]
FROM [sys].[databases]
WHERE HAS_DBACCESS([name]) = 1
    AND OBJECT_ID(QUOTENAME([name]) + N'.[dbo].[version]') IS NOT NULL
ORDER BY [name];
