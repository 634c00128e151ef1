-- Saves a table's title, description (with its plain and searchable forms) and the given custom fields from an
-- imported data dictionary.
UPDATE [tables]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [table_id] = @table_id;
