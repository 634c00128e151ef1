-- The imports of an object's documentation (the documentation given, else that of the object of the given type, found
-- by its id or by its external id), newest first.
SELECT u.[update_id], u.[database_id], d.[title] AS [database_title], u.[type], u.[import_type],
    COALESCE(u.[start_time], u.[datetime], u.[creation_date]) AS [import_date], u.[end_time] AS [end_date],
    u.[repository_login], u.[connection_host], u.[connection_database_name], u.[brivitro_application],
    u.[brivitro_version], u.[description], u.[description_by], u.[description_date]
FROM [schema_updates] u
LEFT JOIN [databases] d ON d.[database_id] = u.[database_id]
WHERE u.[database_id] = COALESCE(@documentation_id, (
    SELECT TOP (1) o.[database_id]
    FROM (SELECT t.[table_id] AS [object_id], t.[database_id], t.[object_type], t.[schema], t.[name], t.[external_id]
        FROM [tables] t
        UNION ALL
        SELECT p.[procedure_id], p.[database_id], p.[object_type], p.[schema], p.[name], p.[external_id]
        FROM [procedures] p
        UNION ALL
        SELECT r.[report_id], r.[database_id], r.[object_type], r.[schema], r.[name], r.[external_id]
        FROM [reports] r) o
    WHERE o.[object_type] = @object_type
        AND (o.[object_id] = @object_id
            OR (@object_id IS NULL AND o.[external_id] = @external_id))))
ORDER BY u.[update_id] DESC;
