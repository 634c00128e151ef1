-- The id of a report of the documentation of the given type (any type when none is given): by its external id when one
-- is given, else by its name and schema (a NULL schema matching an empty one).
SELECT TOP (1) r.[report_id]
FROM [reports] r
WHERE r.[database_id] = @database_id
    AND (@object_type IS NULL OR r.[object_type] = @object_type)
    AND ((NULLIF(LTRIM(@external_id), '') IS NOT NULL AND r.[external_id] = @external_id)
        OR (NULLIF(LTRIM(@external_id), '') IS NULL AND r.[name] = @name AND COALESCE(r.[schema], '') = COALESCE(@schema, '')))
ORDER BY r.[report_id];
