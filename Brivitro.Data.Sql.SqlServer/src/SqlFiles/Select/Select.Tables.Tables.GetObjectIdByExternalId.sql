-- The id of a documentation's object by its external id and type; one not deleted first.
SELECT TOP (1) [tables].[table_id]
FROM [tables]
WHERE [tables].[database_id] = @database_id
    AND [tables].[external_id] = @external_id
    AND [tables].[object_type] = @object_type
ORDER BY CASE WHEN ISNULL([tables].[status], 'A') = 'D' THEN 1 ELSE 0 END, [tables].[table_id]
