-- The id of a column of the table by its name under the given parent column (a top-level column when none is given).
SELECT TOP (1) c.[column_id]
FROM [columns] c
WHERE c.[table_id] = @table_id
    AND c.[name] = @name
    AND (c.[parent_id] = @parent_id OR (@parent_id IS NULL AND c.[parent_id] IS NULL))
ORDER BY c.[column_id];
