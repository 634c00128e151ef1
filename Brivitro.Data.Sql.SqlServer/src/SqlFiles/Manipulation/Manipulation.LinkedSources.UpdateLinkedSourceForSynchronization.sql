-- Saves what an import finds about a linked source and marks it synchronized.
UPDATE [linked_sources]
SET [name] = @name,
    [external_id] = @external_id,
    [database_id] = @database_id,
    [source] = @source,
    [source_database_id] = @source_database_id,
    [sql_dialect] = @sql_dialect,
    [connection_details] = @connection_details,
    [default_schema] = @default_schema,
    [description] = @description,
    [description_plain] = @description_plain,
    [description_search] = @description_search,
    [status] = 'A',
    [synchronization_date] = GETDATE(),
    [synchronized_by] = @modified_by,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE [linked_source_id] = @linked_source_id;
