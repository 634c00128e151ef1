-- The summary of a documentation's objects of one type (@type NULL: all), without those of status @not_status
-- (NULL: all): the columns of the domain and area summaries of reports.
SELECT [reports].[database_id],
    [databases].[type] AS [database_type],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [databases].[name] AS [database_name],
    [databases].[host] AS [database_host],
    [reports].[dbms_creation_date],
    [reports].[dbms_last_modification_date],
    [reports].[name],
    [reports].[object_type],
    COALESCE([reports].[subtype], [reports].[object_type]) AS [subtype],
    [reports].[schema],
    [reports].[status],
    [reports].[synchronized_by],
    [reports].[modified_by],
    [reports].[creation_date],
    [reports].[created_by],
    [reports].[synchronization_date],
    [reports].[report_id] AS [id],
    [reports].[title],
    [reports].[location],
    [reports].[source],
    [reports].[last_modification_date],
    [reports].[external_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [reports]
    INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
WHERE [reports].[database_id] = @database_id
    AND (@type IS NULL OR [reports].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([reports].[status], '') <> @not_status)
ORDER BY CASE
        WHEN [databases].[show_schema_override] = 1
            OR [databases].[show_schema_override] IS NULL
            AND [databases].[show_schema] = 1
        THEN [reports].[schema]
        ELSE NULL
    END,
    [reports].[name]
