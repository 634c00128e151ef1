-- The lookup @lookup_id with its description, custom fields and how many columns, term links and values it has.
SELECT [lookups].[lookup_id] AS [id],
    [lookups].[lookup_id],
    [lookups].[database_id],
    [lookups].[name],
    [lookups].[title],
    [lookups].[description],
    N'LOOKUP' AS [object_type],
    [lookups].[workflow_status_id],
    (SELECT COUNT(*) FROM [columns] c WHERE c.[lookup_id] = [lookups].[lookup_id]) AS [linked_columns_count],
    (SELECT COUNT(*) FROM [glossary_mappings] gm WHERE gm.[object_type] = N'LOOKUP' AND gm.[object_id] = [lookups].[lookup_id]) AS [linked_terms_count],
    (SELECT COUNT(*) FROM [lookups_values] lv WHERE lv.[lookup_id] = [lookups].[lookup_id]) AS [values_count]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [lookups]
WHERE [lookups].[lookup_id] = @lookup_id;
