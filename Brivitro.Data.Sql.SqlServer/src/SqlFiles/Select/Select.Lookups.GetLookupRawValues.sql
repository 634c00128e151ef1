-- Every value of the lookup @lookup_id with its id, whatever its state.
SELECT lv.[value_id] AS [id], lv.[value]
FROM [lookups_values] lv
WHERE lv.[lookup_id] = @lookup_id;
