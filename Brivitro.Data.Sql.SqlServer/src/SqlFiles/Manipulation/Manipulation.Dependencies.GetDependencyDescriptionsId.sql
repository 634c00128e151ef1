-- The id of the description that the documentation gives the dependency between the two objects (server, database and
-- schema NULL as empty); NULL when it gives none.
SELECT TOP (1) dd.[dependency_descriptions_id]
FROM [dependencies_descriptions] dd
WHERE dd.[database_id] = @database_id
    AND ISNULL(dd.[referencing_server], '') = ISNULL(@referencing_server, '')
    AND ISNULL(dd.[referencing_database], '') = ISNULL(@referencing_database, '')
    AND ISNULL(dd.[referencing_schema], '') = ISNULL(@referencing_schema, '')
    AND dd.[referencing_name] = @referencing_name
    AND ISNULL(dd.[referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL(dd.[referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL(dd.[referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND dd.[referenced_name] = @referenced_name
ORDER BY dd.[dependency_descriptions_id];
