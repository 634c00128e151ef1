-- The ids of the columns below a column, at every level.
WITH [children] AS (
    SELECT [columns].[column_id]
    FROM [columns]
    WHERE [columns].[parent_id] = @column_id
    UNION ALL
    SELECT [columns].[column_id]
    FROM [columns]
        INNER JOIN [children] ON [columns].[parent_id] = [children].[column_id]
)
SELECT [children].[column_id]
FROM [children]
