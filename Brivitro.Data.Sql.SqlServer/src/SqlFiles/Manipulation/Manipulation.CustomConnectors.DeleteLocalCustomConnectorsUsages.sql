-- Documentations that use the custom connector file at the given local path no longer name it.
UPDATE [databases]
SET [custom_connector_file_path] = NULL,
    [last_modification_date] = GETDATE()
WHERE [custom_connector_file_path] = @custom_connector_file_path;
