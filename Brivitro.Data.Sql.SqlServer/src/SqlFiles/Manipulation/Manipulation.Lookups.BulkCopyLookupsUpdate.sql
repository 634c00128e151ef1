-- Sets one field (its column is named by the caller) of the given lookups to @value.
UPDATE [lookups]
SET [{@CUSTOM_PARAMETER_FIELD_NAME}] = @value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [lookup_id] IN ({@CUSTOM_PARAMETER_IDS});
