-- The lookups of the documentation @database_id without their descriptions, with the documentation, their custom
-- fields and how many columns, term links and values each has.
SELECT [databases].[database_id],
    [databases].[multiple_schemas] AS [database_multiple_schemas],
    [databases].[show_schema] AS [database_show_schema],
    [databases].[show_schema_override] AS [database_show_schema_override],
    [databases].[type] AS [database_type],
    [databases].[title] AS [database_title],
    [databases].[class] AS [database_class],
    [databases].[name] AS [database_name],
    [databases].[host] AS [database_host],
    [lookups].[lookup_id] AS [id],
    [lookups].[lookup_id],
    [lookups].[name],
    [lookups].[title],
    N'LOOKUP' AS [object_type],
    [lookups].[creation_date],
    [lookups].[created_by],
    [lookups].[last_modification_date],
    [lookups].[modified_by],
    [lookups].[workflow_status_id],
    (SELECT COUNT(*) FROM [columns] c WHERE c.[lookup_id] = [lookups].[lookup_id]) AS [linked_columns_count],
    (SELECT COUNT(*) FROM [glossary_mappings] gm WHERE gm.[object_type] = N'LOOKUP' AND gm.[object_id] = [lookups].[lookup_id]) AS [linked_terms_count],
    (SELECT COUNT(*) FROM [lookups_values] lv WHERE lv.[lookup_id] = [lookups].[lookup_id]) AS [values_count]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [lookups]
INNER JOIN [databases] ON [lookups].[database_id] = [databases].[database_id]
WHERE [lookups].[database_id] = @database_id
ORDER BY [lookups].[name];
