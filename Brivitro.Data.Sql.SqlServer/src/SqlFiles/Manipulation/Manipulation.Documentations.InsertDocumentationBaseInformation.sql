-- Adds a documentation with its descriptive and base settings only (no credentials, SSL or lineage settings); the
-- caller reads its id afterwards.
INSERT INTO [databases] ([name], [title], [host], [type], [class], [description], [description_plain],
    [description_search], [dbms_version], [service_name], [oracle_sid], [instance_identifier], [different_schema],
    [multiple_schemas], [perspective_name], [created_by], [modified_by], [param1], [param2], [param3], [param4], [param5],
    [param6], [param7], [param8], [param9], [param10], [is_custom_connector], [custom_connector_file_path],
    [custom_connector_id], [parse_sql], [append_only_import], [default_schema], [sql_dialect])
VALUES (@name, @title, @host, @type, @class, @description, @description_plain,
    LOWER(@description_plain), @dbms_version, @service_name, @oracle_sid, @instance_identifier, @different_schema,
    @multiple_schemas, @perspective_name, @created_by, @modified_by, @param1, @param2, @param3, @param4, @param5,
    @param6, @param7, @param8, @param9, @param10, @is_custom_connector, @custom_connector_file_path,
    @custom_connector_id, @parse_sql, @append_only_import, @default_schema, @sql_dialect);
