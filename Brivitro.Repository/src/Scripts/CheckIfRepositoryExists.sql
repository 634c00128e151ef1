-- How many of the five marker columns of a repository the current database holds: login and host of licenses,
-- title, type and name of databases. 5: a repository; 1 to 4: another database that is not empty; 0: empty.
SELECT COUNT(*)
FROM [sys].[columns]
WHERE
    ([object_id] = OBJECT_ID(N'licenses') AND [name] = N'login')
    OR ([object_id] = OBJECT_ID(N'licenses') AND [name] = N'host')
    OR ([object_id] = OBJECT_ID(N'databases') AND [name] = N'title')
    OR ([object_id] = OBJECT_ID(N'databases') AND [name] = N'type')
    OR ([object_id] = OBJECT_ID(N'databases') AND [name] = N'name');
