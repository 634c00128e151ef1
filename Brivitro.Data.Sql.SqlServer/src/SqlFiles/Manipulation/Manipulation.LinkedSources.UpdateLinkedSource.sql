-- Saves a linked source's title, description (with its plain and searchable forms), source documentation, SQL
-- dialect, default schema and connection details.
UPDATE [linked_sources]
SET [title] = @title,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = LOWER(@description_plain),
    [source_database_id] = @source_database_id,
    [sql_dialect] = @sql_dialect,
    [default_schema] = @default_schema,
    [connection_details] = @connection_details,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [linked_source_id] = @linked_source_id;
