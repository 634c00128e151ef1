-- The summary of a documentation's objects of one type (@type NULL: all), without those of status @not_status
-- (NULL: all): the columns of the domain and area summaries that the command classes build.
SELECT [tables].[database_id],
    [databases].[type] AS [database_type],
    [databases].[class] AS [database_class],
    [databases].[title] AS [database_title],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [databases].[name] AS [database_name],
    [databases].[host] AS [database_host],
    [tables].[dbms_creation_date],
    [tables].[dbms_last_modification_date],
    [tables].[name],
    [tables].[object_type],
    COALESCE([tables].[subtype], [tables].[object_type]) AS [subtype],
    [tables].[schema],
    [tables].[status],
    [tables].[synchronized_by],
    [tables].[modified_by],
    [tables].[creation_date],
    [tables].[created_by],
    [tables].[synchronization_date],
    [tables].[table_id] AS [id],
    [tables].[title],
    [tables].[location],
    [tables].[source],
    [tables].[last_modification_date],
    [tables].[external_id],
    [tables].[linked_source_id],
    [linked_sources].[database_id] AS [linked_source_database],
    [linked_sources].[name] AS [linked_source_name],
    [linked_sources].[source] AS [linked_source_source],
    [lsd].[type] AS [linked_source_database_type]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [tables]
    INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]
    LEFT JOIN [linked_sources] ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]
    LEFT JOIN [databases] [lsd] ON [linked_sources].[source_database_id] = [lsd].[database_id]
WHERE [tables].[database_id] = @database_id
    AND (@type IS NULL OR [tables].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([tables].[status], '') <> @not_status)
ORDER BY CASE
        WHEN [databases].[show_schema_override] = 1
            OR [databases].[show_schema_override] IS NULL
            AND [databases].[show_schema] = 1
        THEN [tables].[schema]
        ELSE NULL
    END,
    [tables].[name]
