-- A documentation's object by its external id, of one subtype or (@subtype NULL) of any; one not deleted first.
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
    AND [procedures].[external_id] = @external_id
    AND (@subtype IS NULL OR [procedures].[subtype] = @subtype)
ORDER BY CASE WHEN ISNULL([procedures].[status], 'A') = 'D' THEN 1 ELSE 0 END, [procedures].[procedure_id]
