-- The objects of the tables of every documentation, as the navigation shows them.
SELECT [tables].[table_id] AS [id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema],
    [tables].[name],
    [tables].[name] AS [base_name],
    [tables].[title],
    [tables].[description_plain],
    [tables].[source],
    [tables].[status],
    [tables].[external_id],
    [tables].[synchronization_date],
    [tables].[dbms_last_modification_date],
    [tables].[database_id],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[type] AS [database_type],
    [databases].[dbms_version] AS [database_dbms_version],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
FROM [tables]
    INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]
