-- The database of the server with the repository's name.
SELECT d.[name], d.[create_date], d.[collation_name], d.[compatibility_level]
FROM [sys].[databases] d
WHERE d.[name] = @repository;
