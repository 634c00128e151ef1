-- The documentation's active procedures and functions (and the other objects kept with them) with their types.
SELECT [procedure_id], [object_type]
FROM [procedures]
WHERE [database_id] = @database_id
    AND ISNULL([status], 'A') <> 'D';
