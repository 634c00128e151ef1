-- The ids of the lookups of the documentation @database_id.
SELECT l.[lookup_id]
FROM [lookups] l
WHERE l.[database_id] = @database_id;
