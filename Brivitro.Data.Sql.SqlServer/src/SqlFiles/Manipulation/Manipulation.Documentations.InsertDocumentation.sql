-- Adds a documentation with its connection and import settings; the caller reads its id afterwards.
INSERT INTO [databases] ([name], [title], [connection_type], [host], [user], [password], [type], [class], [port],
    [service_name], [oracle_sid], [instance_identifier], [description], [description_plain], [description_search],
    [windows_authentication], [different_schema], [multiple_schemas], [filter], [dbms_version], [authentication_database],
    [replica_set], [multihost], [ssl_type], [ssl_key_path], [ssl_cert_path], [ssl_ca_path], [connection_role],
    [perspective_name], [created_by], [modified_by], [param1], [param2], [param3], [param4], [param5], [param6], [param7],
    [param8], [param9], [param10], [import_automatic_lineage], [default_schema], [sql_dialect], [is_custom_connector],
    [custom_connector_file_path], [custom_connector_id], [parse_sql], [append_only_import], [import_copy_history],
    [import_basic_statistics], [import_reports_usage], [ssh_connection_details])
VALUES (@name, @title, @connection_type, @host, @user_value, @password, @type, @class, @port,
    @service_name, @oracle_sid, @instance_identifier, @description, @description_plain, LOWER(@description_plain),
    @windows_authentication, @different_schema, @multiple_schemas, @filter, @dbms_version, @authentication_database,
    @replica_set, @multihost, @ssl_type, @ssl_key_path, @ssl_cert_path, @ssl_ca_path, @connection_role,
    @perspective_name, @created_by, @modified_by, @param1, @param2, @param3, @param4, @param5, @param6, @param7,
    @param8, @param9, @param10, @import_automatic_lineage, @default_schema, @sql_dialect, @is_custom_connector,
    @custom_connector_file_path, @custom_connector_id, @parse_sql, @append_only_import, @import_copy_history,
    @import_basic_statistics, @import_reports_usage, @ssh_connection_details);
