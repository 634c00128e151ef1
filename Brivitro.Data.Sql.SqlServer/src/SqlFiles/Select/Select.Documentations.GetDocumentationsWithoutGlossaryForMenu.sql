-- The documentations other than glossaries (or the one of the given id) as the navigation shows them.
SELECT d.[database_id], d.[title], d.[type], d.[class], d.[sql_dialect], d.[name], d.[multiple_schemas], d.[show_schema],
    d.[show_schema_override], d.[dbms_version], d.[is_custom_connector], d.[custom_connector_file_path], d.[custom_connector_id]
FROM [databases] d
WHERE ISNULL(d.[type], '') <> 'GLOSSARY'
    AND (@database_id IS NULL OR d.[database_id] = @database_id)
ORDER BY d.[title];
