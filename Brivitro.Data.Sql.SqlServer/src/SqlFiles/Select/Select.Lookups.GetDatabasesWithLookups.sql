-- The documentations that have lookups.
SELECT d.[database_id], d.[title], d.[type], d.[class], d.[name], d.[host]
FROM [databases] d
WHERE EXISTS (SELECT 1 FROM [lookups] l WHERE l.[database_id] = d.[database_id])
ORDER BY d.[title];
