-- The summary of the modules of every documentation.
SELECT [m].[module_id],
    [m].[module_id] AS [id],
    [m].[database_id],
    [m].[ordinal_position],
    [m].[title],
    [m].[creation_date],
    [m].[created_by],
    [m].[last_modification_date],
    [m].[modified_by],
    [d].[title] AS [database_title],
    [d].[type] AS [database_type],
    [d].[class] AS [database_class]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [modules] [m]
    INNER JOIN [databases] [d] ON [m].[database_id] = [d].[database_id]
ORDER BY [d].[title], [m].[ordinal_position], [m].[title]
