-- Adds the staged dependencies of this import that match none in the repository, as active imported dependencies of
-- this update.
INSERT INTO [dependencies] ([referencing_server], [referencing_database], [referencing_schema], [referencing_name],
    [referencing_type], [referenced_server], [referenced_database], [referenced_schema], [referenced_name], [referenced_type],
    [is_caller_dependent], [is_ambiguous], [dependency_type], [update_id], [status], [source], [temp_sync_status],
    [created_by], [modified_by])
SELECT tmp.[referencing_server], tmp.[referencing_database], tmp.[referencing_schema], tmp.[referencing_name],
    tmp.[referencing_type], tmp.[referenced_server], tmp.[referenced_database], tmp.[referenced_schema], tmp.[referenced_name],
    tmp.[referenced_type], tmp.[is_caller_dependent], tmp.[is_ambiguous], tmp.[dependency_type], @update_id, 'A', 'DBMS', 0,
    @created_by, @modified_by
FROM [tmp_import_dependencies] tmp
WHERE tmp.[update_id] = @update_id
    AND tmp.[dependency_id] IS NULL;
