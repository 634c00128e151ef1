-- Deletes the counts of lookup values found in a column.
DELETE FROM [lookups_values_count]
WHERE [column_id] = @column_id;
