-- One table, view or other object of the tables (@table_id) with its documentation and custom fields.
SELECT [tables].[table_id] AS [id],
    [tables].[database_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema],
    [tables].[name],
    [tables].[title],
    [tables].[external_id],
    [tables].[description],
    [tables].[description_plain],
    [tables].[definition],
    [tables].[location],
    [tables].[language],
    [tables].[source],
    [tables].[status],
    [tables].[linked_source_id],
    [tables].[synchronization_date],
    [tables].[dbms_creation_date],
    [tables].[dbms_last_modification_date],
    [tables].[last_modification_date],
    [databases].[host],
    [databases].[name] AS [database_name],
    [databases].[title] AS [database_title],
    [databases].[type] AS [database_type],
    [databases].[class] AS [database_class],
    [databases].[show_schema] AS [database_database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [tables]
    INNER JOIN [databases] ON [tables].[database_id] = [databases].[database_id]
WHERE [tables].[table_id] = @table_id
