-- A row when the distribution of the column's values is kept.
SELECT TOP (1) p.[value_id]
FROM [column_profile] p
WHERE p.[column_id] = @column_id;
