-- Dedicated and serverless pools and Fabric warehouses hold no memory-optimized tables.
SELECT CAST(0 AS BIT)
