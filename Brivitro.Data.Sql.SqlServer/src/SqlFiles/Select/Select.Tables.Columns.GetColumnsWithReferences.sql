-- The columns of an object with their object, without those of status @not_status (NULL: all).
SELECT [cols].[column_id],
    [cols].[table_id],
    [cols].[report_id],
    [cols].[parent_id],
    [cols].[name],
    [cols].[title],
    [cols].[description],
    [cols].[item_type],
    [cols].[ordinal_position],
    [cols].[datatype],
    [cols].[data_length],
    TRY_CONVERT(bit, [cols].[primary_key]) AS [primary_key],
    [cols].[nullable],
    [cols].[default_value],
    [cols].[is_identity],
    [cols].[is_computed],
    [cols].[computed_formula],
    [cols].[sort],
    [cols].[path],
    [cols].[level],
    [cols].[external_id],
    [cols].[parent_external_id],
    [cols].[status],
    [cols].[source],
    [t].[schema] AS [table_schema],
    [t].[name] AS [table_name]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] [cols]
    INNER JOIN [tables] [t] ON [cols].[table_id] = [t].[table_id]
WHERE [cols].[table_id] = @table_id
    AND (@not_status IS NULL OR ISNULL([cols].[status], '') <> @not_status)
ORDER BY [cols].[sort], [cols].[ordinal_position], [cols].[column_id]
