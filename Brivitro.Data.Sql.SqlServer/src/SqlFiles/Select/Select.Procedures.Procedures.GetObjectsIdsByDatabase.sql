-- The ids of the objects of a documentation, of one type or (@type NULL) of all, without those of status
-- @not_status (NULL: all).
SELECT [procedures].[procedure_id]
FROM [procedures]
WHERE [procedures].[database_id] = @database_id
    AND (@type IS NULL OR [procedures].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([procedures].[status], '') <> @not_status)
