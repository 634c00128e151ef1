-- The lookups of the given ids for export, with their documentation and custom fields.
SELECT l.[lookup_id] AS [id],
    N'LOOKUP' AS [object_type],
    l.[name],
    l.[title],
    l.[description],
    l.[description_plain],
    l.[creation_date],
    l.[created_by],
    l.[last_modification_date],
    l.[modified_by],
    l.[workflow_status_id],
    d.[database_id],
    d.[title] AS [database_title],
    d.[name] AS [database_name],
    d.[type] AS [database_type],
    d.[class] AS [database_class],
    d.[host]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [lookups] l
INNER JOIN [databases] d ON d.[database_id] = l.[database_id]
WHERE l.[lookup_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY d.[title], l.[name];
