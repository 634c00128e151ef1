-- The objects of a documentation, of one type or (@type NULL) of all, without those of status @not_status
-- (NULL: all).
SELECT [procedures].[procedure_id] AS [id],
    [procedures].[database_id],
    [procedures].[object_type],
    [procedures].[subtype],
    [procedures].[schema],
    [procedures].[name],
    [procedures].[title],
    [procedures].[external_id],
    [procedures].[description],
    [procedures].[definition],
    [procedures].[status],
    [procedures].[synchronization_date],
    [procedures].[dbms_creation_date],
    [procedures].[dbms_last_modification_date]
FROM [procedures]
WHERE [procedures].[database_id] = @database_id
    AND (@type IS NULL OR [procedures].[object_type] = @type)
    AND (@not_status IS NULL OR ISNULL([procedures].[status], '') <> @not_status)
ORDER BY [procedures].[schema], [procedures].[name]
