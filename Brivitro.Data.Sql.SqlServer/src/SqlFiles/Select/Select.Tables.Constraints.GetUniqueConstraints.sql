-- The keys of an object, without those of status @not_status (NULL: all).
SELECT [unique_constraints].[unique_constraint_id],
    [unique_constraints].[table_id],
    [unique_constraints].[name],
    [unique_constraints].[description],
    [unique_constraints].[primary_key],
    [unique_constraints].[disabled],
    [unique_constraints].[source],
    [unique_constraints].[status]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [unique_constraints]
WHERE [unique_constraints].[table_id] = @table_id
    AND (@not_status IS NULL OR ISNULL([unique_constraints].[status], '') <> @not_status)
ORDER BY [unique_constraints].[primary_key] DESC, [unique_constraints].[name]
