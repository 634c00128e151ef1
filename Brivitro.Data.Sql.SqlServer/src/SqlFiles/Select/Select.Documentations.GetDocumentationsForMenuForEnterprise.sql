-- All documentations, glossaries among them, as the navigation shows them.
SELECT d.[database_id], d.[title], d.[type], d.[class], d.[sql_dialect], d.[name], d.[multiple_schemas], d.[show_schema],
    d.[show_schema_override], d.[dbms_version], d.[is_custom_connector], d.[custom_connector_file_path], d.[custom_connector_id]
FROM [databases] d
ORDER BY d.[title];
