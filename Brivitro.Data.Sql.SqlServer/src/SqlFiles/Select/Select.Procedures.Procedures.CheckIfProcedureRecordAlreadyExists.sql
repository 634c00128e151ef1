-- Whether the documentation holds another object (not @procedure_id) of this schema, name and type.
SELECT CAST(CASE WHEN EXISTS (
        SELECT 1
        FROM [procedures]
        WHERE [procedures].[database_id] = @database_id
            AND ISNULL([procedures].[schema], '') = ISNULL(@schema, '')
            AND [procedures].[name] = @name
            AND [procedures].[object_type] = @object_type
            AND [procedures].[procedure_id] <> @procedure_id)
    THEN 1 ELSE 0 END AS bit) AS [procedure_exists]
