-- The objects of a documentation, given by its id or (@database_id NULL) by its host and name; of one type or
-- (@type NULL) of all; without those of status @not_status (NULL: all).
SELECT [tables].[table_id] AS [id],
    [tables].[database_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema],
    [tables].[name],
    [tables].[title],
    [tables].[external_id],
    [tables].[description],
    [tables].[definition],
    [tables].[location],
    [tables].[status],
    [tables].[synchronization_date],
    [tables].[dbms_creation_date],
    [tables].[dbms_last_modification_date]
FROM [tables]
    INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]
WHERE ((@database_id IS NOT NULL AND [tables].[database_id] = @database_id)
        OR (@database_id IS NULL AND [databases].[host] = @host AND [databases].[name] = @database_name))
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
