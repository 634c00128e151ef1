-- The columns (not deleted) of an object for its document, each with the first key (not deleted) it belongs to,
-- the primary key first, and the column its first relation (not deleted) refers to.
SELECT [cols].[column_id],
    [cols].[table_id],
    [cols].[report_id],
    [cols].[parent_id],
    [cols].[name],
    [cols].[title],
    [cols].[description],
    [cols].[item_type],
    [cols].[ordinal_position],
    [cols].[datatype],
    [cols].[data_length],
    TRY_CONVERT(bit, [cols].[primary_key]) AS [primary_key],
    [cols].[nullable],
    [cols].[default_value],
    [cols].[is_identity],
    [cols].[is_computed],
    [cols].[computed_formula],
    [cols].[sort],
    [cols].[path],
    [cols].[level],
    [cols].[external_id],
    [cols].[parent_external_id],
    [cols].[status],
    [cols].[source],
    [t].[schema] AS [table_schema],
    [t].[name] AS [table_name],
    [k].[unique_constraint_id],
    [k].[source] AS [unique_constraint_source],
    [k].[primary_key] AS [unique_constraint_primary_key],
    [k].[disabled] AS [unique_constraint_disabled],
    [r].[column_pk_id] AS [pk_column_id],
    [r].[source] AS [relation_source]
    {@CUSTOM_PARAMETER_CUSTOM_FIELDS}
FROM [columns] [cols]
    INNER JOIN [tables] [t] ON [cols].[table_id] = [t].[table_id]
    OUTER APPLY (
        SELECT TOP (1) [uc].[unique_constraint_id], [uc].[source], [uc].[primary_key], [uc].[disabled]
        FROM [unique_constraints_columns] [ucc]
            INNER JOIN [unique_constraints] [uc] ON [ucc].[unique_constraint_id] = [uc].[unique_constraint_id]
        WHERE [ucc].[column_id] = [cols].[column_id]
            AND ISNULL([uc].[status], 'A') <> 'D'
        ORDER BY [uc].[primary_key] DESC, [uc].[unique_constraint_id]) [k]
    OUTER APPLY (
        SELECT TOP (1) [trc].[column_pk_id], [tr].[source]
        FROM [tables_relations_columns] [trc]
            INNER JOIN [tables_relations] [tr] ON [trc].[table_relation_id] = [tr].[table_relation_id]
        WHERE [trc].[column_fk_id] = [cols].[column_id]
            AND ISNULL([tr].[status], 'A') <> 'D'
        ORDER BY [tr].[table_relation_id]) [r]
WHERE [cols].[table_id] = @table_id
    AND ISNULL([cols].[status], 'A') <> 'D'
ORDER BY [cols].[sort], [cols].[ordinal_position], [cols].[column_id]
