-- The relations of an object for its document, on the side the caller names ({TABLE_ID}: [tr].[pk_table_id] or
-- [tr].[fk_table_id]), without those of status @not_status (NULL: all); one row a relation column.
SELECT [tr].[table_relation_id],
    [tr].[name],
    [tr].[title],
    [tr].[description],
    [fkt].[database_id] AS [fk_database_id],
    CAST(COALESCE([fkd].[show_schema_override], [fkd].[show_schema], 1) AS bit) AS [use_fk_schema],
    [fkd].[title] AS [fk_database],
    [tr].[fk_table_id],
    [fkt].[schema] AS [fk_schema],
    [fkt].[name] AS [fk_table_name],
    [fkc].[path] AS [fk_column_path],
    [fkc].[name] AS [fk_column_name],
    [pkt].[database_id] AS [pk_database_id],
    CAST(COALESCE([pkd].[show_schema_override], [pkd].[show_schema], 1) AS bit) AS [use_pk_schema],
    [pkd].[title] AS [pk_database],
    [tr].[pk_table_id],
    [pkt].[schema] AS [pk_schema],
    [pkt].[name] AS [pk_table_name],
    [pkc].[path] AS [pk_column_path],
    [pkc].[name] AS [pk_column_name]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [tables_relations] [tr]
    INNER JOIN [tables] [fkt] ON [tr].[fk_table_id] = [fkt].[table_id]
    INNER JOIN [databases] [fkd] ON [fkt].[database_id] = [fkd].[database_id]
    INNER JOIN [tables] [pkt] ON [tr].[pk_table_id] = [pkt].[table_id]
    INNER JOIN [databases] [pkd] ON [pkt].[database_id] = [pkd].[database_id]
    LEFT JOIN [tables_relations_columns] [trc] ON [tr].[table_relation_id] = [trc].[table_relation_id]
        AND ISNULL([trc].[status], 'A') <> 'D'
    LEFT JOIN [columns] [fkc] ON [trc].[column_fk_id] = [fkc].[column_id]
    LEFT JOIN [columns] [pkc] ON [trc].[column_pk_id] = [pkc].[column_id]
WHERE {@CUSTOM_PARAMETER_TABLE_ID} = @table_id
    AND (@not_status IS NULL OR ISNULL([tr].[status], '') <> @not_status)
ORDER BY [tr].[name], [tr].[table_relation_id], [trc].[ordinal_position]
