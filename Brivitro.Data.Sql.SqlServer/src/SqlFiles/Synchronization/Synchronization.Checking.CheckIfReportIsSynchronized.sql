-- Counts the active reports of the documentation of this type that are synchronized (modified in the repository, or
-- synchronized, no earlier than the source modified them), found by external id, or by name and schema when the
-- external id is empty.
SELECT COUNT(*)
FROM [reports] o
WHERE o.[database_id] = @database_id
    AND (@object_type IS NULL OR o.[object_type] = @object_type)
    AND ((ISNULL(@external_id, '') <> '' AND o.[external_id] = @external_id)
        OR (ISNULL(@external_id, '') = '' AND o.[name] = @name AND COALESCE(o.[schema], '') = COALESCE(@schema, '')))
    AND o.[status] = 'A'
    AND COALESCE(o.[dbms_last_modification_date], o.[synchronization_date]) >= @dbms_modify_date;
