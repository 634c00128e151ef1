-- Forgets how many rows of the column @column_id hold each value of the lookup @lookup_id, before they are counted
-- again.
DELETE lvc
FROM [lookups_values_count] lvc
INNER JOIN [lookups_values] lv ON lv.[value_id] = lvc.[value_id]
WHERE lvc.[column_id] = @column_id
    AND lv.[lookup_id] = @lookup_id;
