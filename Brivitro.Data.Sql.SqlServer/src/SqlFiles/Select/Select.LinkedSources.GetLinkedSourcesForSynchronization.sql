-- The linked sources of a documentation, of one source (@source NULL: of all), as the import compares them.
SELECT [linked_sources].[linked_source_id],
    [linked_sources].[name],
    [linked_sources].[external_id],
    [linked_sources].[database_id],
    [linked_sources].[source],
    [linked_sources].[source_database_id],
    [linked_sources].[sql_dialect],
    [linked_sources].[connection_details],
    [linked_sources].[default_schema],
    [linked_sources].[description],
    [linked_sources].[description_plain],
    [linked_sources].[description_search]
FROM [linked_sources]
WHERE [linked_sources].[database_id] = @database_id
    AND (@source IS NULL OR [linked_sources].[source] = @source)
