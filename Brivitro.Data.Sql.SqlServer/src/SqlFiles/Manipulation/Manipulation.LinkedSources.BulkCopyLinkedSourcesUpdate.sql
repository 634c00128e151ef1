-- Sets one field (named by the caller) to the same value in each of the given linked sources.
UPDATE [linked_sources]
SET {@CUSTOM_PARAMETER_FIELD_NAME} = @value,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [linked_source_id] IN ({@CUSTOM_PARAMETER_IDS});
