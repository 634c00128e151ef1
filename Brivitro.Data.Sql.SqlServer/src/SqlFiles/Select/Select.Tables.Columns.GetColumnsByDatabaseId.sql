-- The columns (not deleted) of a documentation's objects (not deleted).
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
    [t].[database_id]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] [c]
    INNER JOIN [tables] [t] ON [c].[table_id] = [t].[table_id]
WHERE [t].[database_id] = @database_id
    AND ISNULL([c].[status], 'A') <> 'D'
    AND ISNULL([t].[status], 'A') <> 'D'
ORDER BY [t].[schema], [t].[name], [c].[sort], [c].[ordinal_position]
