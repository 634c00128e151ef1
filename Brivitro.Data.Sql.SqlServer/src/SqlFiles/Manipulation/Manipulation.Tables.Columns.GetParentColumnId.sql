-- The parent of a nested column of the table (or, without a table, of the report): the column above its level whose
-- own path and name make up the nested column's path (path 'a' names the top column 'a', path 'a.b' the column 'b'
-- of path 'a'); NULL when there is none.
SELECT TOP (1) p.[column_id]
FROM [columns] p
WHERE ((@table_id IS NOT NULL AND p.[table_id] = @table_id) OR (@table_id IS NULL AND p.[report_id] = @report_id))
    AND p.[level] < @level
    AND ISNULL(NULLIF(p.[path], '') + '.', '') + p.[name] = @path
ORDER BY p.[level] DESC, p.[column_id];
