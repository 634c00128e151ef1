-- One linked source with the documented database it points to.
SELECT [linked_sources].[linked_source_id],
    [linked_sources].[database_id],
    [linked_sources].[name],
    [linked_sources].[title],
    [linked_sources].[external_id],
    [linked_sources].[source],
    [linked_sources].[sql_dialect],
    [linked_sources].[default_schema],
    [linked_sources].[connection_details],
    [linked_sources].[source_database_id],
    [source_database].[title] AS [source_database_title],
    [source_database].[type] AS [source_database_type],
    [source_database].[class] AS [source_database_class]
FROM [linked_sources]
    LEFT JOIN [databases] [source_database] ON [linked_sources].[source_database_id] = [source_database].[database_id]
WHERE [linked_sources].[linked_source_id] = @linked_source_id
