-- The custom fields (the first @custom_fields_limit by position), each with its settings for the documentation
-- @database_id when it has any.
SELECT TOP (@custom_fields_limit)
    cf.[custom_field_id],
    dcf.[documentation_custom_field_id],
    dcf.[database_id],
    dcf.[extended_property],
    dcf.[update_values]
FROM [custom_fields] cf
LEFT JOIN [documentation_custom_fields] dcf ON dcf.[custom_field_id] = cf.[custom_field_id] AND dcf.[database_id] = @database_id
ORDER BY cf.[ordinal_position], cf.[title];
