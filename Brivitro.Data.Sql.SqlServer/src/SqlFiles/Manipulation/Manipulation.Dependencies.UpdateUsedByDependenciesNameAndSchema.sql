-- Renames, in the dependencies and in their descriptions, the object that uses others (the referencing side) to its new
-- schema and name; the object is matched by server, database, schema (NULL as empty), name and type (a dependency
-- without one matching).
UPDATE [dependencies]
SET [referencing_schema] = @new_schema,
    [referencing_name] = @new_name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE ISNULL([referencing_server], '') = ISNULL(@referencing_server, '')
    AND ISNULL([referencing_database], '') = ISNULL(@referencing_database, '')
    AND ISNULL([referencing_schema], '') = ISNULL(@referencing_schema, '')
    AND [referencing_name] = @referencing_name
    AND ([referencing_type] IS NULL OR [referencing_type] = @referencing_type);

UPDATE [dependencies_descriptions]
SET [referencing_schema] = @new_schema,
    [referencing_name] = @new_name,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
WHERE ISNULL([referencing_server], '') = ISNULL(@referencing_server, '')
    AND ISNULL([referencing_database], '') = ISNULL(@referencing_database, '')
    AND ISNULL([referencing_schema], '') = ISNULL(@referencing_schema, '')
    AND [referencing_name] = @referencing_name
    AND ([referencing_type] IS NULL OR [referencing_type] = @referencing_type);
