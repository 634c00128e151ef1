-- The ids of the objects of a documentation, of one type or (@type NULL) of all, without those of status
-- @not_status (NULL: all).
SELECT [tables].[table_id]
FROM [tables]
WHERE [tables].[database_id] = @database_id
    AND (@type IS NULL OR [tables].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([tables].[status], '') <> @not_status)
