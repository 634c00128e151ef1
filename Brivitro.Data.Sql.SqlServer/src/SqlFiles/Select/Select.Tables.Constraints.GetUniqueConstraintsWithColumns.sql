-- The keys of an object with their columns, one row a key column, without keys of status @not_status (NULL: all).
SELECT [uc].[unique_constraint_id],
    [uc].[table_id],
    [uc].[name],
    [uc].[description],
    [uc].[primary_key],
    [uc].[disabled],
    [uc].[source],
    [uc].[status],
    [c].[column_id],
    [c].[name] AS [column_name],
    [c].[path] AS [column_path],
    [c].[title] AS [column_title],
    [ucc].[ordinal_position]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [unique_constraints] [uc]
    INNER JOIN [unique_constraints_columns] [ucc] ON [uc].[unique_constraint_id] = [ucc].[unique_constraint_id]
    INNER JOIN [columns] [c] ON [ucc].[column_id] = [c].[column_id]
WHERE [uc].[table_id] = @table_id
    AND (@not_status IS NULL OR ISNULL([uc].[status], '') <> @not_status)
ORDER BY [uc].[primary_key] DESC, [uc].[name], [ucc].[ordinal_position]
