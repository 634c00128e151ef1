-- Saves a documentation's name, title, description (with its plain and searchable forms), default schema, SQL dialect
-- and the given custom fields.
UPDATE [databases]
SET [name] = @name,
    [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [default_schema] = @default_schema,
    [sql_dialect] = @sql_dialect,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
WHERE [database_id] = @database_id;
