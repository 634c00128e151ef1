-- A documentation's default schema.
SELECT [default_schema]
FROM [databases]
WHERE [database_id] = @database_id;
