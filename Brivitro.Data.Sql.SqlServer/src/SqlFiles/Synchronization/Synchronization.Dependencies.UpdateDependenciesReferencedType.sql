-- Fills the referenced type of this update's dependencies (matched and new ones) that have none from the object they
-- reference in its documentation (by database name and host): a table, else a procedure (a NULL schema matching an
-- empty one).
UPDATE dep
SET [referenced_type] = ISNULL(t.[object_type], p.[object_type]),
    [modified_by] = @modified_by
FROM [dependencies] dep
INNER JOIN [databases] d ON d.[name] = dep.[referenced_database]
    AND d.[host] = dep.[referenced_server]
LEFT JOIN [tables] t ON COALESCE(t.[schema], '') = COALESCE(dep.[referenced_schema], '')
    AND t.[name] = dep.[referenced_name]
    AND t.[database_id] = d.[database_id]
LEFT JOIN [procedures] p ON COALESCE(p.[schema], '') = COALESCE(dep.[referenced_schema], '')
    AND p.[name] = dep.[referenced_name]
    AND p.[database_id] = d.[database_id]
WHERE dep.[referenced_type] IS NULL
    AND dep.[update_id] = @update_id
    AND (t.[table_id] IS NOT NULL OR p.[procedure_id] IS NOT NULL);
