-- The summary of a documentation's objects of one type (@type NULL: all), without those of status @not_status
-- (NULL: all).
SELECT [procedures].[database_id],
    [databases].[type] AS [database_type],
    [databases].[class] AS [database_class],
    [databases].[title] AS [database_title],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [databases].[name] AS [database_name],
    [databases].[host] AS [database_host],
    [procedures].[dbms_creation_date],
    [procedures].[dbms_last_modification_date],
    [procedures].[name],
    [procedures].[object_type],
    COALESCE([procedures].[subtype], [procedures].[object_type]) AS [subtype],
    [procedures].[function_type],
    [procedures].[schema],
    [procedures].[status],
    [procedures].[synchronized_by],
    [procedures].[modified_by],
    [procedures].[creation_date],
    [procedures].[created_by],
    [procedures].[synchronization_date],
    [procedures].[procedure_id] AS [id],
    [procedures].[title],
    [procedures].[source],
    [procedures].[last_modification_date],
    [procedures].[external_id],
    [procedures].[linked_source_id],
    [linked_sources].[database_id] AS [linked_source_database],
    [linked_sources].[name] AS [linked_source_name],
    [linked_sources].[source] AS [linked_source_source],
    [lsd].[type] AS [linked_source_database_type]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [procedures]
    INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
    LEFT JOIN [linked_sources] ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]
    LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]
WHERE [procedures].[database_id] = @database_id
    AND (@type IS NULL OR [procedures].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([procedures].[status], '') <> @not_status)
ORDER BY CASE
        WHEN [databases].[show_schema_override] = 1
            OR [databases].[show_schema_override] IS NULL
            AND [databases].[show_schema] = 1
        THEN [procedures].[schema]
        ELSE NULL
    END,
    [procedures].[name]
