-- 1 when the server is an Azure SQL Database (engine edition 5), else 0.
SELECT CAST(CASE WHEN SERVERPROPERTY('EngineEdition') = 5 THEN 1 ELSE 0 END AS bit) AS is_server_on_azure;
