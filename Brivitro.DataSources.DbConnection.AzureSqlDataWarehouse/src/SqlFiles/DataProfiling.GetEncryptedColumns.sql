-- Dedicated and serverless pools and Fabric warehouses have no Always Encrypted columns.
SELECT CAST(NULL AS NVARCHAR(128)) AS [name]
WHERE 1 = 0
