-- The documentations whose name or title is the given text (in any case) on the given host (NULL as empty).
SELECT d.[database_id], d.[description], d.[connection_type], d.[host], d.[name], d.[password], d.[port], d.[service_name],
    d.[oracle_sid], d.[instance_identifier], d.[title], d.[type], d.[user], d.[windows_authentication], d.[different_schema],
    d.[filter], d.[dbms_version], d.[multiple_schemas], d.[show_schema], d.[show_schema_override], d.[authentication_database],
    d.[replica_set], d.[multihost], d.[ssl_type], d.[ssl_key_path], d.[ssl_cert_path], d.[ssl_ca_path], d.[connection_role],
    d.[class], d.[perspective_name], d.[param1], d.[param2], d.[param3], d.[param4], d.[param5], d.[param6], d.[param7],
    d.[param8], d.[param9], d.[param10], d.[ssh_connection_details], d.[import_automatic_lineage], d.[default_schema],
    d.[sql_dialect], d.[is_custom_connector], d.[custom_connector_file_path], d.[custom_connector_id], d.[parse_sql],
    d.[import_copy_history], d.[import_basic_statistics], d.[import_reports_usage], d.[append_only_import], d.[guid]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [databases] d
WHERE (LOWER(d.[name]) = LOWER(@name_or_title) OR LOWER(d.[title]) = LOWER(@name_or_title))
    AND ISNULL(d.[host], '') = ISNULL(@host, '')
ORDER BY d.[title];
