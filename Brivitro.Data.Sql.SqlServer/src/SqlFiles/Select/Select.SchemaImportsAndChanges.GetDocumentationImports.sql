-- The imports of a documentation (of every documentation when none is given), newest first.
SELECT u.[update_id], u.[database_id], d.[title] AS [database_title], u.[type], u.[import_type],
    COALESCE(u.[start_time], u.[datetime], u.[creation_date]) AS [import_date], u.[end_time] AS [end_date],
    u.[repository_login], u.[connection_host], u.[connection_database_name], u.[brivitro_application],
    u.[brivitro_version], u.[description], u.[description_by], u.[description_date]
FROM [schema_updates] u
LEFT JOIN [databases] d ON d.[database_id] = u.[database_id]
WHERE (@documentation_id IS NULL OR u.[database_id] = @documentation_id)
ORDER BY u.[update_id] DESC;
