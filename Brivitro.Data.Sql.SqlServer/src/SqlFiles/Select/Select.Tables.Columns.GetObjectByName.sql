-- A column by its name (and path, when given) in an object of a documentation given by schema and name, of one of
-- the types the caller lists; one not deleted first.
SELECT [c].[column_id],
    [c].[table_id],
    [c].[report_id],
    [c].[parent_id],
    [c].[name],
    [c].[title],
    [c].[description],
    [c].[item_type],
    [c].[ordinal_position],
    [c].[datatype],
    [c].[data_length],
    TRY_CONVERT(bit, [c].[primary_key]) AS [primary_key],
    [c].[nullable],
    [c].[default_value],
    [c].[is_identity],
    [c].[is_computed],
    [c].[computed_formula],
    [c].[sort],
    [c].[path],
    [c].[level],
    [c].[external_id],
    [c].[parent_external_id],
    [c].[status],
    [c].[source],
    [t].[schema] AS [table_schema],
    [t].[name] AS [table_name],
    [t].[title] AS [table_title],
    [t].[object_type] AS [table_object_type],
    [t].[external_id] AS [table_external_id],
    [t].[database_id],
    [d].[name] AS [database_name],
    [d].[title] AS [database_title]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] [c]
    INNER JOIN [tables] [t] ON [c].[table_id] = [t].[table_id]
    INNER JOIN [databases] [d] ON [t].[database_id] = [d].[database_id]
WHERE [t].[database_id] = @database_id
    AND ISNULL([t].[schema], '') = ISNULL(@schema, '')
    AND [t].[name] = @name
    AND [t].[object_type] IN ({@CUSTOM_PARAMETER_TYPES})
    AND [c].[name] = @column_name
    AND (@column_path IS NULL OR ISNULL([c].[path], '') = @column_path)
ORDER BY CASE WHEN ISNULL([c].[status], 'A') = 'D' THEN 1 ELSE 0 END, [c].[column_id]
