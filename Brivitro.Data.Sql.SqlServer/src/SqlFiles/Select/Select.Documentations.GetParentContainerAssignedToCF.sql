-- The documentations that have a value in the custom field (its column is named by the caller).
SELECT d.[database_id] AS [Value]
FROM [databases] d
WHERE ISNULL(d.[{@CUSTOM_PARAMETER_FIELD_NAME}], '') <> ''
