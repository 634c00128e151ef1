-- How many rows hold each value of the lookup @lookup_id, column by column.
SELECT lvc.[value_id], lvc.[column_id], lvc.[row_count]
FROM [lookups_values_count] lvc
INNER JOIN [lookups_values] lv ON lv.[value_id] = lvc.[value_id]
WHERE lv.[lookup_id] = @lookup_id;
