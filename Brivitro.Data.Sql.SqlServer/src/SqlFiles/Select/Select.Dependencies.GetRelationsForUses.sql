-- The relations in which the given table (by id, else by name and schema in the given documentation) is the foreign-key
-- side, each with the primary-key table it references and that table's documentation.
SELECT tr.[table_relation_id],
    tr.[name] AS [relation_name],
    tr.[title] AS [relation_title],
    t.[table_id] AS [object_id],
    d.[database_id],
    d.[type] AS [database_type],
    d.[title] AS [database_title],
    d.[multiple_schemas] AS [database_has_multiple_schemas],
    d.[show_schema] AS [database_show_schema],
    d.[show_schema_override] AS [database_show_schema_override],
    d.[host] AS [server],
    d.[name] AS [database],
    t.[schema],
    t.[name],
    t.[title],
    tr.[description],
    t.[object_type],
    t.[subtype] AS [object_subtype],
    t.[source] AS [object_source],
    tr.[status],
    tr.[source]
FROM [tables_relations] tr
INNER JOIN [tables] t ON tr.[pk_table_id] = t.[table_id]
INNER JOIN [databases] d ON t.[database_id] = d.[database_id]
WHERE tr.[fk_table_id] = COALESCE(@object_id, (
    SELECT TOP (1) g.[table_id]
    FROM [tables] g
    WHERE g.[database_id] = @database_id
        AND g.[name] = @referencing_name
        AND ISNULL(g.[schema], '') = ISNULL(@referencing_schema, '')
        AND (@referencing_type IS NULL OR g.[object_type] = @referencing_type)
    ORDER BY g.[table_id]))
ORDER BY t.[schema], t.[name], tr.[name];
