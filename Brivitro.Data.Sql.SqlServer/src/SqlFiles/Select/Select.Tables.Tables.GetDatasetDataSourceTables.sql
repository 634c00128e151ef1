-- The objects (not deleted) of the documentations a dataset's data source names by host and database name,
-- other than the dataset's own documentation (@dataset_database_id). @external_id (the dataset's) is not needed.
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
WHERE [databases].[host] = @host
    AND [databases].[name] = @database_name
    AND [databases].[database_id] <> @dataset_database_id
    AND ISNULL([tables].[status], 'A') <> 'D'
ORDER BY CASE
        WHEN [databases].[show_schema_override] = 1
            OR [databases].[show_schema_override] IS NULL
            AND [databases].[show_schema] = 1
        THEN [tables].[schema]
        ELSE NULL
    END,
    [tables].[name]
