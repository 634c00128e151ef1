-- Sets the given fields of the lookup @lookup_id; the caller writes them as "field=@field, field=@field".
UPDATE [lookups]
SET [modified_by] = @modified_by,
    [last_modification_date] = GETDATE(),
    {@CUSTOM_PARAMETER_UPDATE_FIELDS}
WHERE [lookup_id] = @lookup_id;
