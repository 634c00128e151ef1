-- Dedicated and serverless pools and Fabric warehouses have no Always Encrypted columns.
SELECT 0
