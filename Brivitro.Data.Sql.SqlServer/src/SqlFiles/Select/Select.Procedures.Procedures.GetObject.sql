-- One procedure, function or other object of the procedures (@procedure_id) with its documentation and custom fields.
SELECT [procedures].[procedure_id] AS [id],
    [procedures].[database_id],
    [procedures].[object_type],
    [procedures].[subtype],
    [procedures].[function_type],
    [procedures].[schema],
    [procedures].[name],
    [procedures].[title],
    [procedures].[external_id],
    [procedures].[description],
    [procedures].[description_plain],
    [procedures].[definition],
    [procedures].[language],
    [procedures].[source],
    [procedures].[status],
    [procedures].[linked_source_id],
    [procedures].[synchronization_date],
    [procedures].[dbms_creation_date],
    [procedures].[dbms_last_modification_date],
    [procedures].[last_modification_date],
    [databases].[host],
    [databases].[name] AS [database_name],
    [databases].[title] AS [database_title],
    [databases].[type] AS [database_type],
    [databases].[class] AS [database_class],
    [databases].[show_schema] AS [database_database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [procedures]
    INNER JOIN [databases] ON [procedures].[database_id] = [databases].[database_id]
WHERE [procedures].[procedure_id] = @procedure_id
