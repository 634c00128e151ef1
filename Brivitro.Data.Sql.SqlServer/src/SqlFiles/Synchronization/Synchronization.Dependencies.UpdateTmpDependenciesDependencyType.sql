-- Sets the dependency type of the staged dependencies of this import to the type of the object they reference, found in
-- its documentation: a procedure, else a table, else a trigger (through its table's schema).
WITH triggers_database_id AS (
    SELECT t.[database_id], t.[schema], tr.[name], tr.[trigger_id], tr.[type]
    FROM [tables] t
    INNER JOIN [triggers] tr ON t.[table_id] = tr.[table_id]
)
UPDATE tmp
SET [dependency_type] = COALESCE(p.[object_type], t.[object_type], tr.[type])
FROM [tmp_import_dependencies] tmp
LEFT JOIN [procedures] p ON p.[database_id] = tmp.[referenced_database_id]
    AND p.[schema] = tmp.[referenced_schema]
    AND p.[name] = tmp.[referenced_name]
LEFT JOIN [tables] t ON t.[database_id] = tmp.[referenced_database_id]
    AND t.[schema] = tmp.[referenced_schema]
    AND t.[name] = tmp.[referenced_name]
LEFT JOIN triggers_database_id tr ON tr.[database_id] = tmp.[referenced_database_id]
    AND tr.[schema] = tmp.[referenced_schema]
    AND tr.[name] = tmp.[referenced_name]
WHERE tmp.[update_id] = @update_id;
