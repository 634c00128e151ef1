-- Saves a procedure's title, description (with its plain and searchable forms), linked source and the given custom
-- fields.
UPDATE [procedures]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [linked_source_id] = @linked_source_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [procedure_id] = @procedure_id;
