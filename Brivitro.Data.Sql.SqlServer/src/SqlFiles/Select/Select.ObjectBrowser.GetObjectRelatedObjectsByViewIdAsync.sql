-- The objects (not deleted) of the tables and procedures that a view (@object_id) reads, by its dependencies.
SELECT [tables].[table_id] AS [object_id],
    [tables].[object_type]
FROM [tables] [o]
    INNER JOIN [databases] [od] ON [o].[database_id] = [od].[database_id]
    INNER JOIN [dependencies] [dep] ON [dep].[referencing_server] = [od].[host]
        AND [dep].[referencing_database] = [od].[name]
        AND ISNULL([dep].[referencing_schema], '') = ISNULL([o].[schema], '')
        AND [dep].[referencing_name] = [o].[name]
    INNER JOIN [databases] [rd] ON [dep].[referenced_server] = [rd].[host]
        AND [dep].[referenced_database] = [rd].[name]
    INNER JOIN [tables] ON [tables].[database_id] = [rd].[database_id]
        AND ISNULL([tables].[schema], '') = ISNULL([dep].[referenced_schema], '')
        AND [tables].[name] = [dep].[referenced_name]
WHERE [o].[table_id] = @object_id
    AND ISNULL([dep].[status], 'A') <> 'D'
    AND ISNULL([tables].[status], 'A') <> 'D'
UNION
SELECT [procedures].[procedure_id] AS [object_id],
    [procedures].[object_type]
FROM [tables] [o]
    INNER JOIN [databases] [od] ON [o].[database_id] = [od].[database_id]
    INNER JOIN [dependencies] [dep] ON [dep].[referencing_server] = [od].[host]
        AND [dep].[referencing_database] = [od].[name]
        AND ISNULL([dep].[referencing_schema], '') = ISNULL([o].[schema], '')
        AND [dep].[referencing_name] = [o].[name]
    INNER JOIN [databases] [rd] ON [dep].[referenced_server] = [rd].[host]
        AND [dep].[referenced_database] = [rd].[name]
    INNER JOIN [procedures] ON [procedures].[database_id] = [rd].[database_id]
        AND ISNULL([procedures].[schema], '') = ISNULL([dep].[referenced_schema], '')
        AND [procedures].[name] = [dep].[referenced_name]
WHERE [o].[table_id] = @object_id
    AND ISNULL([dep].[status], 'A') <> 'D'
    AND ISNULL([procedures].[status], 'A') <> 'D'
