-- Adds a linked source (a source that a documentation's objects read from) to a documentation, active; the caller
-- reads its id afterwards.
INSERT INTO [linked_sources] ([database_id], [external_id], [name], [default_schema], [source], [source_database_id],
    [sql_dialect], [connection_details], [description], [description_plain], [description_search], [status],
    [created_by], [modified_by])
VALUES (@database_id, @external_id, @name, @default_schema, @source, @source_database_id,
    @sql_dialect, @connection_details, @description, @description_plain, @description_search, 'A',
    @created_by, @modified_by);
