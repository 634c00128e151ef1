-- The most common values, as profiled, of every column of a table, the most frequent of each column first.
SELECT c.[table_id],
    v.[value_id],
    v.[column_id],
    v.[value],
    v.[type],
    v.[row_count]
FROM [column_values] v
INNER JOIN [columns] c ON c.[column_id] = v.[column_id]
WHERE c.[table_id] = @tableId
ORDER BY v.[column_id], v.[row_count] DESC, v.[value_id];
