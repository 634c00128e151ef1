-- The links of terms to objects and their elements (columns, parameters): those of the term @term_id, of the object
-- @object_id of @object_type, or both (every link when neither is given), with the term, the object and its
-- documentation. The lists name the object types of the tables, procedures and reports tables.
SELECT gm.[mapping_id],
    gm.[term_id],
    gt.[title] AS [term_title],
    tt.[title] AS [term_type],
    tt.[sort] AS [term_type_sort],
    gt.[description_plain] AS [term_description_plain],
    gm.[object_id],
    gm.[object_type],
    gm.[element_id],
    gm.[element_type],
    COALESCE(gm.[element_type], gm.[object_type]) AS [linked_object_type],
    gm.[description],
    d.[title] AS [object_documentation_title],
    COALESCE(t.[schema], p.[schema], r.[schema]) AS [object_schema],
    CASE WHEN ISNULL(d.[show_schema_override], ISNULL(d.[show_schema], d.[multiple_schemas])) = 1
        THEN COALESCE(t.[schema], p.[schema], r.[schema]) END AS [object_schema_show_schema],
    COALESCE(t.[name], p.[name], r.[name], lk.[name])
        + CASE WHEN ISNULL(COALESCE(t.[title], p.[title], r.[title], lk.[title]), N'') = N'' THEN N''
            ELSE N' (' + COALESCE(t.[title], p.[title], r.[title], lk.[title]) + N')' END AS [object_name_with_title],
    COALESCE(c.[name], pa.[name]) AS [element_name]
FROM [glossary_mappings] gm
INNER JOIN [glossary_terms] gt ON gt.[term_id] = gm.[term_id]
LEFT JOIN [glossary_term_types] tt ON tt.[term_type_id] = gt.[type_id]
LEFT JOIN [tables] t ON t.[table_id] = gm.[object_id] AND gm.[object_type] IN ({@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES})
LEFT JOIN [procedures] p ON p.[procedure_id] = gm.[object_id] AND gm.[object_type] IN ({@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES})
LEFT JOIN [reports] r ON r.[report_id] = gm.[object_id] AND gm.[object_type] IN ({@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES})
LEFT JOIN [lookups] lk ON lk.[lookup_id] = gm.[object_id] AND gm.[object_type] = N'LOOKUP'
LEFT JOIN [databases] d ON d.[database_id] = COALESCE(t.[database_id], p.[database_id], r.[database_id], lk.[database_id])
LEFT JOIN [columns] c ON c.[column_id] = gm.[element_id] AND gm.[element_type] = N'COLUMN'
LEFT JOIN [parameters] pa ON pa.[parameter_id] = gm.[element_id] AND gm.[element_type] = N'PARAMETER'
WHERE (@term_id IS NULL OR gm.[term_id] = @term_id)
    AND (@object_id IS NULL OR gm.[object_id] = @object_id)
    AND (@object_type IS NULL OR gm.[object_type] = @object_type);
