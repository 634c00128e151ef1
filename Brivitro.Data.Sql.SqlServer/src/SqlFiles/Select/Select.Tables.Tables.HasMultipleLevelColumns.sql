-- Whether the object has nested columns (columns below another column), deleted ones left out.
SELECT CAST(CASE WHEN EXISTS (
        SELECT 1
        FROM [columns]
        WHERE [columns].[table_id] = @table_id
            AND [columns].[parent_id] IS NOT NULL
            AND ISNULL([columns].[status], 'A') <> 'D')
    THEN 1 ELSE 0 END AS bit) AS [has_multiple_level_columns]
