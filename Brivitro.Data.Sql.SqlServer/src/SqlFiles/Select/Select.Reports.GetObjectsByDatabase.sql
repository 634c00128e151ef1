-- The objects of a documentation, of one type or (@type NULL) of all, without those of status @not_status
-- (NULL: all).
SELECT [reports].[report_id] AS [id],
    [reports].[database_id],
    [reports].[object_type],
    [reports].[subtype],
    [reports].[schema],
    [reports].[name],
    [reports].[title],
    [reports].[external_id],
    [reports].[description],
    [reports].[definition],
    [reports].[status],
    [reports].[synchronization_date],
    [reports].[dbms_creation_date],
    [reports].[dbms_last_modification_date]
FROM [reports]
WHERE [reports].[database_id] = @database_id
    AND (@type IS NULL OR [reports].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([reports].[status], '') <> @not_status)
ORDER BY [reports].[schema], [reports].[name]
