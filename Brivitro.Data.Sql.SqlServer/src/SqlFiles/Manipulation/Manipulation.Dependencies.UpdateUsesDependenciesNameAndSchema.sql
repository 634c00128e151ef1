-- Renames, in the dependencies and in their descriptions, the object used by others (the referenced side) to its new
-- schema and name; the object is matched by server, database, schema (NULL as empty), name and type (a dependency
-- without one matching).
UPDATE [dependencies]
SET [referenced_schema] = @new_schema,
    [referenced_name] = @new_name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE ISNULL([referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL([referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL([referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND [referenced_name] = @referenced_name
    AND ([referenced_type] IS NULL OR [referenced_type] = @referenced_type);

UPDATE [dependencies_descriptions]
SET [referenced_schema] = @new_schema,
    [referenced_name] = @new_name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE ISNULL([referenced_server], '') = ISNULL(@referenced_server, '')
    AND ISNULL([referenced_database], '') = ISNULL(@referenced_database, '')
    AND ISNULL([referenced_schema], '') = ISNULL(@referenced_schema, '')
    AND [referenced_name] = @referenced_name
    AND ([referenced_type] IS NULL OR [referenced_type] = @referenced_type);
