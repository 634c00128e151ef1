-- The objects of the procedures of every documentation, as the navigation shows them.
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
