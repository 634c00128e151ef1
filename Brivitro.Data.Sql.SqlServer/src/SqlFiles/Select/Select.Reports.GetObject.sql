-- One report, dashboard or other object of the reports (@report_id) with its documentation and custom fields.
SELECT [reports].[report_id] AS [id],
    [reports].[database_id],
    [reports].[object_type],
    [reports].[subtype],
    [reports].[schema],
    [reports].[name],
    [reports].[title],
    [reports].[external_id],
    [reports].[description],
    [reports].[description_plain],
    [reports].[definition],
    [reports].[url],
    [reports].[embed_url],
    [reports].[location],
    [reports].[language],
    [reports].[source],
    [reports].[status],
    [reports].[parent_id],
    [reports].[synchronization_date],
    [reports].[dbms_creation_date],
    [reports].[dbms_last_modification_date],
    [reports].[last_modification_date],
    [databases].[host],
    [databases].[name] AS [database_name],
    [databases].[title] AS [database_title],
    [databases].[type] AS [database_type],
    [databases].[class] AS [database_class],
    [databases].[show_schema] AS [database_database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [reports]
    INNER JOIN [databases] ON [reports].[database_id] = [databases].[database_id]
WHERE [reports].[report_id] = @report_id
