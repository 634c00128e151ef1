-- The named database when it holds a repository (a version table); no row otherwise.
SELECT d.[name]
FROM [sys].[databases] d
WHERE d.[name] = @repository
    AND OBJECT_ID(QUOTENAME(d.[name]) + N'.[dbo].[version]') IS NOT NULL;
