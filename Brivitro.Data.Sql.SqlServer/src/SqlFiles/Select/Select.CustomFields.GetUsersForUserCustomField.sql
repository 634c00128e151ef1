-- The users a user custom field can name: the repository's users that are not deleted, by login and name.
SELECT l.[login] AS [id], ISNULL(l.[name], l.[login]) AS [name]
FROM [licenses] l
WHERE ISNULL(l.[deleted], 0) = 0
ORDER BY ISNULL(l.[name], l.[login]);
