-- Saves a table's title, location, description (with its plain and searchable forms), linked source and the given
-- custom fields.
UPDATE [tables]
SET [title] = @title,
    [location] = @location,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [linked_source_id] = @linked_source_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [table_id] = @table_id;
