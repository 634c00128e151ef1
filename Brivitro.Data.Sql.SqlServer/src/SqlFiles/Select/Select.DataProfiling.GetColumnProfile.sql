-- The distribution of a column's values as profiled: its groups in their order.
SELECT p.[column_id],
    p.[group_label],
    p.[row_count],
    p.[type],
    p.[value_max],
    p.[value_min],
    p.[value_sort],
    p.[source]
FROM [column_profile] p
WHERE p.[column_id] = @columnId
ORDER BY p.[value_sort], p.[value_id];
