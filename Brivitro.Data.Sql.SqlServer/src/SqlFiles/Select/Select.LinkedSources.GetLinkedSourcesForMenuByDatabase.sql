-- The linked sources of a documentation (@database_id NULL: of all), as the navigation shows them.
SELECT [linked_sources].[linked_source_id] AS [id],
    'LINKED_SOURCE' AS [object_type],
    [linked_sources].[name],
    [linked_sources].[name] AS [base_name],
    [linked_sources].[title],
    [linked_sources].[description_plain],
    [linked_sources].[source],
    [linked_sources].[status],
    [linked_sources].[external_id],
    [linked_sources].[synchronization_date],
    [linked_sources].[dbms_last_modification_date],
    [linked_sources].[database_id],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[type] AS [database_type],
    [databases].[dbms_version] AS [database_dbms_version],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [linked_sources].[source_database_id],
    [source_database].[title] AS [source_database_title],
    [source_database].[type] AS [source_database_type],
    [source_database].[class] AS [source_database_class]
FROM [linked_sources]
    INNER JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]
    LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]
WHERE @database_id IS NULL OR [linked_sources].[database_id] = @database_id
ORDER BY [linked_sources].[name]
