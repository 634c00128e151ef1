-- A documentation's title.
SELECT [title]
FROM [databases]
WHERE [database_id] = @database_id;
