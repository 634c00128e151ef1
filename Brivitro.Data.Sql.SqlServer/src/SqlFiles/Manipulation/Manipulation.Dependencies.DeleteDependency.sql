-- Removes the dependency between the two objects (server, database, schema and type NULL as empty).
DELETE FROM [dependencies]
WHERE ISNULL([referencing_server], '') = ISNULL(@referencing_server, '')
    AND ISNULL([referencing_database], '') = ISNULL(@referencing_database, '')
    AND ISNULL([referencing_schema], '') = ISNULL(@referencing_schema, '')
    AND [referencing_name] = @referencing_name
    AND ISNULL([referencing_type], '') = ISNULL(@referencing_type, '')
    AND ISNULL([referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL([referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL([referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND [referenced_name] = @referenced_name
    AND ISNULL([referenced_type], '') = ISNULL(@referenced_type, '');
