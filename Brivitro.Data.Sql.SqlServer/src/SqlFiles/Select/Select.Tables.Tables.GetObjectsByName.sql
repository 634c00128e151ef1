-- A documentation's object by its schema and name, of one subtype or (@subtype NULL) of any; one not deleted first.
SELECT [tables].[table_id] AS [id],
    [tables].[database_id],
    [tables].[object_type],
    [tables].[subtype],
    [tables].[schema],
    [tables].[name],
    [tables].[title],
    [tables].[external_id],
    [tables].[description],
    [tables].[definition],
    [tables].[location],
    [tables].[status],
    [tables].[synchronization_date],
    [tables].[dbms_creation_date],
    [tables].[dbms_last_modification_date]
FROM [tables]
WHERE [tables].[database_id] = @database_id
    AND ISNULL([tables].[schema], '') = ISNULL(@schema, '')
    AND [tables].[name] = @name
    AND (@subtype IS NULL OR [tables].[subtype] = @subtype)
ORDER BY CASE WHEN ISNULL([tables].[status], 'A') = 'D' THEN 1 ELSE 0 END, [tables].[table_id]
