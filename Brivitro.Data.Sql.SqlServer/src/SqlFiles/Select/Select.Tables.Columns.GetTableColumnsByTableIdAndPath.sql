-- The columns of an object at one path, without those of status @not_status (NULL: all).
SELECT [columns].[column_id],
    [columns].[table_id],
    [columns].[report_id],
    [columns].[parent_id],
    [columns].[name],
    [columns].[title],
    [columns].[description],
    [columns].[item_type],
    [columns].[ordinal_position],
    [columns].[datatype],
    [columns].[data_length],
    TRY_CONVERT(bit, [columns].[primary_key]) AS [primary_key],
    [columns].[nullable],
    [columns].[default_value],
    [columns].[is_identity],
    [columns].[is_computed],
    [columns].[computed_formula],
    [columns].[sort],
    [columns].[path],
    [columns].[level],
    [columns].[external_id],
    [columns].[parent_external_id],
    [columns].[status],
    [columns].[source],
    (SELECT [t].[name] FROM [tables] [t] WHERE [t].[table_id] = [columns].[table_id]) AS [table_name],
    (SELECT [t].[schema] FROM [tables] [t] WHERE [t].[table_id] = [columns].[table_id]) AS [table_schema]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns]
WHERE [columns].[table_id] = @table_id
    AND [columns].[path] = @path
    AND (@not_status IS NULL OR ISNULL([columns].[status], '') <> @not_status)
ORDER BY [columns].[sort], [columns].[ordinal_position], [columns].[column_id]
