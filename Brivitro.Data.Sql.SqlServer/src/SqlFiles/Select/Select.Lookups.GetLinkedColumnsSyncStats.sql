-- For each column linked to the lookup @lookup_id, how many of the lookup's values were counted in it.
SELECT c.[column_id],
    (SELECT COUNT(*) FROM [lookups_values_count] lvc INNER JOIN [lookups_values] lv ON lv.[value_id] = lvc.[value_id]
        WHERE lvc.[column_id] = c.[column_id] AND lv.[lookup_id] = @lookup_id) AS [values_stats_counter]
FROM [columns] c
WHERE c.[lookup_id] = @lookup_id;
