-- Removes the imported dependencies of the database @database_name on @host that this update neither matched nor added;
-- dependencies users added stay.
DELETE dep
FROM [dependencies] dep
WHERE (dep.[update_id] <> @update_id OR dep.[update_id] IS NULL)
    AND dep.[referencing_database] = @database_name
    AND dep.[referencing_server] = @host
    AND dep.[source] = 'DBMS';
