-- The summary of a documentation's linked sources with the number of objects linked to each: the columns of the
-- domain and area summaries that the command class builds.
WITH [linked_objects] AS (
    SELECT [linked_sources].[linked_source_id] AS [linked_source_id],
        COUNT([data_processes].[process_id]) AS [linked_processes_count],
        COUNT([procedures].[procedure_id]) AS [linked_procedures_count],
        COUNT([tables].[table_id]) AS [linked_tables_count]
    FROM [linked_sources]
        LEFT JOIN [data_processes] ON [data_processes].[linked_source_id] = [linked_sources].[linked_source_id]
        LEFT JOIN [procedures] ON [procedures].[linked_source_id] = [linked_sources].[linked_source_id]
        LEFT JOIN [tables] ON [tables].[linked_source_id] = [linked_sources].[linked_source_id]
    GROUP BY [linked_sources].[linked_source_id])
SELECT [databases].[database_id],
    [databases].[type] AS [database_type],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [databases].[name] AS [database_name],
    [databases].[host] AS [database_host],
    [linked_sources].[source_database_id],
    [source_database].[title] AS [source_database_title],
    [source_database].[type] AS [source_database_type],
    [source_database].[class] AS [source_database_class],
    [source_database].[sql_dialect] AS [source_database_sql_dialect],
    [linked_sources].[linked_source_id] AS [linked_source_id],
    [linked_sources].[name],
    [linked_sources].[title],
    [linked_sources].[source],
    [linked_sources].[status],
    [linked_sources].[sql_dialect],
    [linked_sources].[default_schema],
    [linked_sources].[connection_details],
    [linked_sources].[creation_date],
    [linked_sources].[created_by],
    [linked_sources].[last_modification_date],
    [linked_sources].[modified_by],
    [linked_objects].[linked_processes_count]
        + [linked_objects].[linked_tables_count]
        + [linked_objects].[linked_procedures_count] AS [linked_objects_count]
FROM [linked_sources]
    INNER JOIN [databases] ON [linked_sources].[database_id] = [databases].[database_id]
    LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]
    LEFT JOIN [linked_objects] ON [linked_sources].[linked_source_id] = [linked_objects].[linked_source_id]
WHERE [linked_sources].[database_id] = @database_id
ORDER BY [linked_sources].[name]
