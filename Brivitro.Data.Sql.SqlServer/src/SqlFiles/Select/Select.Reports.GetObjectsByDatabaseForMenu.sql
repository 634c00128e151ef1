-- The objects of a documentation, of one type or (@type NULL) of all, as the navigation shows them.
SELECT [reports].[report_id] AS [id],
    [reports].[object_type],
    [reports].[subtype],
    [reports].[schema],
    [reports].[name],
    [reports].[name] AS [base_name],
    [reports].[title],
    [reports].[description_plain],
    [reports].[source],
    [reports].[status],
    [reports].[external_id],
    [reports].[synchronization_date],
    [reports].[dbms_last_modification_date],
    [reports].[database_id],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[type] AS [database_type],
    [databases].[dbms_version] AS [database_dbms_version],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
FROM [reports]
    INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
WHERE [reports].[database_id] = @database_id
    AND (@type IS NULL OR [reports].[object_type] = @type)
