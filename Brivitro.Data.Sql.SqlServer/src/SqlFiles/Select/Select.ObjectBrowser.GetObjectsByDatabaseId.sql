-- The objects (not deleted) that the object browser offers: those of the tables, procedures and reports of a
-- documentation, or (@database_id NULL) of all.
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
WHERE (@database_id IS NULL OR [tables].[database_id] = @database_id)
    AND ISNULL([tables].[status], 'A') <> 'D'
UNION ALL
SELECT [procedures].[procedure_id] AS [id],
    [procedures].[object_type],
    [procedures].[subtype],
    [procedures].[schema],
    [procedures].[name],
    [procedures].[name] AS [base_name],
    [procedures].[title],
    [procedures].[description_plain],
    [procedures].[source],
    [procedures].[status],
    [procedures].[external_id],
    [procedures].[synchronization_date],
    [procedures].[dbms_last_modification_date],
    [procedures].[database_id],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[type] AS [database_type],
    [databases].[dbms_version] AS [database_dbms_version],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
FROM [procedures]
    INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
WHERE (@database_id IS NULL OR [procedures].[database_id] = @database_id)
    AND ISNULL([procedures].[status], 'A') <> 'D'
UNION ALL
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
WHERE (@database_id IS NULL OR [reports].[database_id] = @database_id)
    AND ISNULL([reports].[status], 'A') <> 'D'
