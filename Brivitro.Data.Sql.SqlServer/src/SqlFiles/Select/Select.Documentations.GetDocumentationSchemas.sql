-- The schemas of the documentation's active tables, views and procedures, each once.
SELECT t.[schema]
FROM [tables] t
WHERE t.[database_id] = @database_id
    AND ISNULL(t.[status], 'A') <> 'D'
UNION
SELECT p.[schema]
FROM [procedures] p
WHERE p.[database_id] = @database_id
    AND ISNULL(p.[status], 'A') <> 'D';
