-- The ids of the lookups that the custom field (its column is named by the caller) is shown for but have no value in
-- it. Read as a list of integers (column Value) and joined into a larger query, so a plain SELECT.
SELECT l.[lookup_id] AS [Value]
FROM [lookups] l
WHERE EXISTS (SELECT 1 FROM [custom_fields] cf WHERE cf.[field_name] = N'{@CUSTOM_PARAMETER_FIELD_NAME}' AND cf.[lookup_visibility] = 1)
    AND ISNULL(l.[{@CUSTOM_PARAMETER_FIELD_NAME}], N'') = N''
