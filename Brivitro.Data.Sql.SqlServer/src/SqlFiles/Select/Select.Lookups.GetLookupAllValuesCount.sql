-- How many values the lookup @lookup_id has, whatever their state.
SELECT COUNT(*)
FROM [lookups_values] lv
WHERE lv.[lookup_id] = @lookup_id;
