-- The columns (not deleted) of this name in the reports (not deleted) of every documentation.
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
    [reports].[schema] AS [table_schema],
    [reports].[name] AS [table_name]
FROM [columns]
    INNER JOIN [reports] ON [columns].[report_id] = [reports].[report_id]
WHERE [columns].[name] = @name
    AND ISNULL([columns].[status], 'A') <> 'D'
    AND ISNULL([reports].[status], 'A') <> 'D'
ORDER BY [reports].[database_id], [reports].[schema], [reports].[name]
