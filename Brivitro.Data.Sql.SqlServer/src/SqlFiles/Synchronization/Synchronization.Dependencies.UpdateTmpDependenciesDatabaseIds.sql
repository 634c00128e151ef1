-- Gives the staged dependencies of this import the documentations of their two objects (by database name and host);
-- NULL where the repository documents no such database.
UPDATE tmp
SET [referencing_database_id] = referencing_db.[database_id],
    [referenced_database_id] = referenced_db.[database_id]
FROM [tmp_import_dependencies] tmp
LEFT JOIN [databases] referencing_db ON tmp.[referencing_database] = referencing_db.[name]
    AND tmp.[referencing_server] = referencing_db.[host]
LEFT JOIN [databases] referenced_db ON tmp.[referenced_database] = referenced_db.[name]
    AND tmp.[referenced_server] = referenced_db.[host]
WHERE tmp.[update_id] = @update_id;
