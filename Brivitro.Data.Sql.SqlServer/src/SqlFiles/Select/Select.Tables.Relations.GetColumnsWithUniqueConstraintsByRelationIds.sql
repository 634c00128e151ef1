-- The relations whose ids the caller lists; one row a relation column and key that holds its primary key side column.
SELECT [tr].[table_relation_id],
    [trc].[table_relation_column_id],
    [tr].[name],
    [tr].[source],
    [tr].[fk_table_id],
    [tr].[pk_table_id],
    [trc].[column_fk_id],
    [fkc].[name] AS [column_fk_name],
    [fkc].[path] AS [column_fk_path],
    [fkc].[title] AS [column_fk_title],
    [trc].[column_pk_id],
    [pkc].[name] AS [column_pk_name],
    [pkc].[path] AS [column_pk_path],
    [pkc].[title] AS [column_pk_title],
    [trc].[ordinal_position],
    [uc].[unique_constraint_id],
    [uc].[source] AS [unique_constraint_source],
    [uc].[primary_key] AS [unique_constraint_primary_key],
    [uc].[disabled] AS [unique_constraint_disabled]
FROM [tables_relations] [tr]
    LEFT JOIN [tables_relations_columns] [trc] ON [tr].[table_relation_id] = [trc].[table_relation_id]
        AND ISNULL([trc].[status], 'A') <> 'D'
    LEFT JOIN [columns] [fkc] ON [trc].[column_fk_id] = [fkc].[column_id]
    LEFT JOIN [columns] [pkc] ON [trc].[column_pk_id] = [pkc].[column_id]
    LEFT JOIN [unique_constraints_columns] [ucc] ON [trc].[column_pk_id] = [ucc].[column_id]
    LEFT JOIN [unique_constraints] [uc] ON [ucc].[unique_constraint_id] = [uc].[unique_constraint_id]
        AND ISNULL([uc].[status], 'A') <> 'D'
WHERE [tr].[table_relation_id] IN ({@CUSTOM_PARAMETER_IDS})
ORDER BY [tr].[table_relation_id], [trc].[ordinal_position]
