-- What of the object @object_id of @object_type can be linked to a term: the object itself and its columns (an object
-- of the tables or reports table) or parameters (an object of the procedures table); only its elements of
-- @element_type when that is given.
SELECT o.[object_id], o.[object_type], o.[element_id], o.[element_type], o.[name], o.[title]
FROM (
    SELECT t.[table_id] AS [object_id], t.[object_type], CAST(NULL AS int) AS [element_id],
        CAST(NULL AS nvarchar(max)) AS [element_type], t.[name], t.[title]
    FROM [tables] t
    WHERE t.[table_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
    UNION ALL
    SELECT p.[procedure_id], p.[object_type], CAST(NULL AS int), CAST(NULL AS nvarchar(max)), p.[name], p.[title]
    FROM [procedures] p
    WHERE p.[procedure_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
    UNION ALL
    SELECT r.[report_id], r.[object_type], CAST(NULL AS int), CAST(NULL AS nvarchar(max)), r.[name], r.[title]
    FROM [reports] r
    WHERE r.[report_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
    UNION ALL
    SELECT @object_id, @object_type, c.[column_id], N'COLUMN', c.[name], c.[title]
    FROM [columns] c
    WHERE ISNULL(c.[status], N'A') <> N'D'
        AND ((c.[table_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}))
            OR (c.[report_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})))
    UNION ALL
    SELECT @object_id, @object_type, pa.[parameter_id], N'PARAMETER', pa.[name], CAST(NULL AS nvarchar(max))
    FROM [parameters] pa
    WHERE ISNULL(pa.[status], N'A') <> N'D'
        AND pa.[procedure_id] = @object_id AND @object_type IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
) o
WHERE @element_type IS NULL OR o.[element_type] = @element_type
ORDER BY o.[element_type], o.[name];
