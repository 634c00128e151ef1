-- The most common values of a column as profiled, the most frequent first.
SELECT c.[table_id],
    v.[value_id],
    v.[column_id],
    v.[value],
    v.[type],
    v.[row_count]
FROM [column_values] v
INNER JOIN [columns] c ON c.[column_id] = v.[column_id]
WHERE v.[column_id] = @columnId
ORDER BY v.[row_count] DESC, v.[value_id];
