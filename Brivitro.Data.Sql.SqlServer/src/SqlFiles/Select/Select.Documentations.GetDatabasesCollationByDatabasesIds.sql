-- The collations of the two repository databases a documentation is copied between.
SELECT [collation_name]
FROM sys.databases
WHERE [name] IN (@source_database_name, @destination_database_name);
