-- Counts the descriptions that any documentation gives the dependency between the two objects (server, database, schema
-- and type NULL as empty).
SELECT COUNT(*)
FROM [dependencies_descriptions] dd
WHERE ISNULL(dd.[referencing_server], '') = ISNULL(@referencing_server, '')
    AND ISNULL(dd.[referencing_database], '') = ISNULL(@referencing_database, '')
    AND ISNULL(dd.[referencing_schema], '') = ISNULL(@referencing_schema, '')
    AND dd.[referencing_name] = @referencing_name
    AND ISNULL(dd.[referencing_type], '') = ISNULL(@referencing_type, '')
    AND ISNULL(dd.[referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL(dd.[referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL(dd.[referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND dd.[referenced_name] = @referenced_name
    AND ISNULL(dd.[referenced_type], '') = ISNULL(@referenced_type, '');
