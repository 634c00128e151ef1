-- The parent of a nested column of the table: the column whose own path and name make up the nested column's path
-- (path 'a' names the top column 'a', path 'a.b' the column 'b' of path 'a'); NULL for a top-level column.
SELECT TOP (1) p.[column_id]
FROM [columns] p
WHERE p.[table_id] = @table_id
    AND ISNULL(NULLIF(p.[path], '') + '.', '') + p.[name] = @path
ORDER BY p.[column_id];
