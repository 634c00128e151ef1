-- 1 when the repository is a contained database, else 0.
SELECT CAST(CASE WHEN [containment] <> 0 THEN 1 ELSE 0 END AS bit) AS [is_contained_db]
FROM [sys].[databases]
WHERE [name] = DB_NAME();
