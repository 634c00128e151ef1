-- Adds a dependency between two objects, each named by server, database, schema, name and type.
INSERT INTO [dependencies] ([referencing_server], [referencing_database], [referencing_schema], [referencing_name],
    [referencing_type], [referenced_server], [referenced_database], [referenced_schema], [referenced_name], [referenced_type],
    [is_caller_dependent], [is_ambiguous], [dependency_type], [status], [source], [temp_sync_status], [created_by],
    [modified_by])
VALUES (@referencing_server, @referencing_database, @referencing_schema, @referencing_name,
    @referencing_type, @referenced_server, @referenced_database, @referenced_schema, @referenced_name, @referenced_type,
    @is_caller_dependent, @is_ambiguous, @dependency_type, @status, @source, 0, @created_by,
    @modified_by);
