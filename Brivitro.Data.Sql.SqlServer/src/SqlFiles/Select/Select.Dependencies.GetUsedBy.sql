-- What uses the object: the objects whose dependencies reference it, each with the documentation that holds it (found by
-- the server and database the dependency names, the given documentation first) and, where documented there, the object
-- itself (of a table or procedure type that has dependencies); the description is the one the given documentation
-- gives the dependency.
SELECT dep.[dependency_id],
    o.[object_id],
    d.[database_id],
    d.[type] AS [database_type],
    d.[title] AS [database_title],
    d.[multiple_schemas] AS [database_has_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    dep.[referencing_server] AS [server],
    dep.[referencing_database] AS [database],
    dep.[referencing_schema] AS [schema],
    dep.[referencing_name] AS [name],
    o.[title],
    dd.[description],
    COALESCE(o.[object_type], dep.[referencing_type]) AS [object_type],
    o.[subtype] AS [object_subtype],
    o.[source] AS [object_source],
    o.[status],
    dep.[source],
    dep.[dependency_type],
    dep.[is_caller_dependent],
    dep.[is_ambiguous]
FROM [dependencies] dep
OUTER APPLY (
    SELECT TOP (1) db.[database_id], db.[type], db.[title], db.[multiple_schemas], db.[show_schema], db.[show_schema_override]
    FROM [databases] db
    WHERE (db.[host] = dep.[referencing_server] AND db.[name] = dep.[referencing_database])
        OR (db.[database_id] = @database_id AND dep.[referencing_server] IS NULL AND dep.[referencing_database] IS NULL)
    ORDER BY CASE WHEN db.[database_id] = @database_id THEN 0 ELSE 1 END, db.[database_id]
) d
OUTER APPLY (
    SELECT TOP (1) x.[object_id], x.[title], x.[object_type], x.[subtype], x.[source], x.[status]
    FROM (
        SELECT t.[table_id] AS [object_id], t.[title], t.[object_type], t.[subtype], t.[source], t.[status], 0 AS [kind]
        FROM [tables] t
        WHERE t.[database_id] = d.[database_id]
            AND t.[name] = dep.[referencing_name]
            AND ISNULL(t.[schema], '') = ISNULL(dep.[referencing_schema], '')
            AND t.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT})
        UNION ALL
        SELECT p.[procedure_id], p.[title], p.[object_type], p.[subtype], p.[source], p.[status], 1
        FROM [procedures] p
        WHERE p.[database_id] = d.[database_id]
            AND p.[name] = dep.[referencing_name]
            AND ISNULL(p.[schema], '') = ISNULL(dep.[referencing_schema], '')
            AND p.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES_WITH_DEPENDENCY_SUPPORT})
    ) x
    ORDER BY CASE WHEN x.[object_type] = dep.[referencing_type] THEN 0 ELSE 1 END, x.[kind]
) o
LEFT JOIN [dependencies_descriptions] dd ON dd.[database_id] = @database_id
    AND ISNULL(dd.[referencing_server], '') = ISNULL(dep.[referencing_server], '')
    AND ISNULL(dd.[referencing_database], '') = ISNULL(dep.[referencing_database], '')
    AND ISNULL(dd.[referencing_schema], '') = ISNULL(dep.[referencing_schema], '')
    AND dd.[referencing_name] = dep.[referencing_name]
    AND ISNULL(dd.[referenced_server], '') = ISNULL(dep.[referenced_server], '')
    AND ISNULL(dd.[referenced_database], '') = ISNULL(dep.[referenced_database], '')
    AND ISNULL(dd.[referenced_schema], '') = ISNULL(dep.[referenced_schema], '')
    AND dd.[referenced_name] = dep.[referenced_name]
WHERE ISNULL(dep.[referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL(dep.[referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL(dep.[referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND dep.[referenced_name] = @referenced_name
    AND (dep.[referenced_type] IS NULL OR dep.[referenced_type] = @referenced_type)
    AND (@not_status IS NULL OR ISNULL(o.[status], '') <> @not_status)
ORDER BY dd.[ordinal_position_used_by], dep.[referencing_schema], dep.[referencing_name];
