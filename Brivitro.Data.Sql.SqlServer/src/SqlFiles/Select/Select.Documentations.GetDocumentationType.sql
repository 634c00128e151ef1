-- A documentation's type.
SELECT [type]
FROM [databases]
WHERE [database_id] = @database_id;
