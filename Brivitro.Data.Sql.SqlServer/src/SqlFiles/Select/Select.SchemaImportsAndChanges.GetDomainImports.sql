-- The imports of the documentations linked to a domain, or holding an object linked to it, newest first.
SELECT u.[update_id], u.[database_id], d.[title] AS [database_title], u.[type], u.[import_type],
    COALESCE(u.[start_time], u.[datetime], u.[creation_date]) AS [import_date], u.[end_time] AS [end_date],
    u.[repository_login], u.[connection_host], u.[connection_database_name], u.[brivitro_application],
    u.[brivitro_version], u.[description], u.[description_by], u.[description_date]
FROM [schema_updates] u
LEFT JOIN [databases] d ON d.[database_id] = u.[database_id]
WHERE EXISTS (SELECT 1 FROM [domain_links] dl
    WHERE dl.[domain_id] = @domain_id
        AND ((dl.[object_type] = 'DATABASE' AND dl.[object_id] = u.[database_id])
            OR EXISTS (SELECT 1 FROM [tables] t WHERE t.[table_id] = dl.[object_id] AND t.[object_type] = dl.[object_type]
                AND t.[database_id] = u.[database_id])
            OR EXISTS (SELECT 1 FROM [procedures] p WHERE p.[procedure_id] = dl.[object_id] AND p.[object_type] = dl.[object_type]
                AND p.[database_id] = u.[database_id])
            OR EXISTS (SELECT 1 FROM [reports] r WHERE r.[report_id] = dl.[object_id] AND r.[object_type] = dl.[object_type]
                AND r.[database_id] = u.[database_id])))
ORDER BY u.[update_id] DESC;
