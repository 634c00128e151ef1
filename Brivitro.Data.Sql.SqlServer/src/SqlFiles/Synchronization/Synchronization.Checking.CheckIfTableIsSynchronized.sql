-- Counts the active tables of the documentation with this name and schema (a NULL schema matching an empty one) and type
-- that are synchronized: modified in the repository (or synchronized) no earlier than the source modified them.
SELECT COUNT(*)
FROM [tables] o
WHERE o.[database_id] = @database_id
    AND o.[name] = @name
    AND COALESCE(o.[schema], '') = COALESCE(@schema, '')
    AND (@object_type IS NULL OR o.[object_type] = @object_type)
    AND o.[status] = 'A'
    AND COALESCE(o.[dbms_last_modification_date], o.[synchronization_date]) >= @dbms_modify_date;
