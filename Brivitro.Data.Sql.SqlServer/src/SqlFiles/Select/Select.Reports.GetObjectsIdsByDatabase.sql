-- The ids of the objects of a documentation, of one type or (@type NULL) of all, without those of status
-- @not_status (NULL: all).
SELECT [reports].[report_id]
FROM [reports]
WHERE [reports].[database_id] = @database_id
    AND (@type IS NULL OR [reports].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([reports].[status], '') <> @not_status)
