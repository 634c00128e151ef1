-- Matches the staged dependencies of this import to the imported dependencies of the repository by both objects (the
-- servers compared without case, a NULL schema matching an empty one); the unmatched ones are inserted later.
UPDATE tmp
SET [dependency_id] = dep.[dependency_id]
FROM [tmp_import_dependencies] tmp
INNER JOIN [dependencies] dep ON LOWER(dep.[referencing_server]) = LOWER(tmp.[referencing_server])
    AND dep.[referencing_database] = tmp.[referencing_database]
    AND COALESCE(dep.[referencing_schema], '') = COALESCE(tmp.[referencing_schema], '')
    AND dep.[referencing_name] = tmp.[referencing_name]
    AND LOWER(dep.[referenced_server]) = LOWER(tmp.[referenced_server])
    AND dep.[referenced_database] = tmp.[referenced_database]
    AND COALESCE(dep.[referenced_schema], '') = COALESCE(tmp.[referenced_schema], '')
    AND dep.[referenced_name] = tmp.[referenced_name]
WHERE tmp.[update_id] = @update_id
    AND dep.[source] = 'DBMS';
