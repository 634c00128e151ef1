-- Whether an import has been run into the documentation (it has a recorded import).
SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [schema_updates] su WHERE su.[database_id] = @database_id) THEN 1 ELSE 0 END AS BIT) AS [value];
