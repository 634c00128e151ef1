-- The approved values of the lookup @lookup_id with their custom fields (the status is stored as the character of the
-- code of its state; 1 is approved).
SELECT lookups_values.[value_id] AS [id],
    lookups_values.[lookup_id],
    lookups_values.[value],
    lookups_values.[title],
    lookups_values.[description],
    lookups_values.[map_to],
    UNICODE(lookups_values.[status]) AS [value_status],
    lookups_values.[sort],
    lookups_values.[creation_date],
    lookups_values.[created_by],
    lookups_values.[last_modification_date],
    lookups_values.[modified_by]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [lookups_values]
WHERE lookups_values.[lookup_id] = @lookup_id
    AND UNICODE(lookups_values.[status]) = 1
ORDER BY lookups_values.[sort], lookups_values.[value];
