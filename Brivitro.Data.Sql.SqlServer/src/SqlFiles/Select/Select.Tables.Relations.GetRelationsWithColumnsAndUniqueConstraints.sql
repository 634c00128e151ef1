-- The relations of an object, as foreign key side and as primary key side (@filter_by_pk_table '1': only as primary
-- key side, '0': only as foreign key side), without those of status @not_status (NULL: all); one row a relation
-- column and key that holds its primary key side column.
SELECT [tr].[table_relation_id],
    [tr].[name],
    [tr].[title],
    [tr].[description],
    [tr].[source],
    [tr].[status],
    [tr].[update_rule],
    [tr].[delete_rule],
    [tr].[pk_type],
    [tr].[fk_type],
    [tr].[fk_table_id],
    [fkd].[name] AS [fk_table_database_name],
    [fkt].[schema] AS [fk_table_schema],
    [fkt].[name] AS [fk_table_name],
    [fkt].[title] AS [fk_table_title],
    [fkt].[object_type] AS [fk_table_object_type],
    [tr].[pk_table_id],
    [pkd].[name] AS [pk_table_database_name],
    [pkt].[schema] AS [pk_table_schema],
    [pkt].[name] AS [pk_table_name],
    [pkt].[title] AS [pk_table_title],
    [pkt].[object_type] AS [pk_table_object_type],
    [trc].[table_relation_column_id],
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
    LEFT JOIN [unique_constraints_columns] [ucc] ON [trc].[column_pk_id] = [ucc].[column_id]
    LEFT JOIN [unique_constraints] [uc] ON [ucc].[unique_constraint_id] = [uc].[unique_constraint_id]
        AND ISNULL([uc].[status], 'A') <> 'D'
WHERE ((ISNULL(@filter_by_pk_table, '0') = '0' AND [tr].[fk_table_id] = @table_id)
        OR (ISNULL(@filter_by_pk_table, '1') = '1' AND [tr].[pk_table_id] = @table_id))
    AND (@not_status IS NULL OR ISNULL([tr].[status], '') <> @not_status)
ORDER BY [tr].[name], [tr].[table_relation_id], [trc].[ordinal_position]
