-- Stages, for each column pair of a relation the import brings, the ids of its tables (from the staged relation,
-- InsertStagingRelationsTables) and of its primary-key and foreign-key columns (by name and path, a NULL path matching an
-- empty one). A pair whose column is not found is left out. Pairs staged before for these relations are replaced.
DELETE sirc
FROM [tmp_staging_import_relations_columns] sirc
INNER JOIN [tmp_import_relations_columns] irc ON sirc.[tmp_import_relation_column_id] = irc.[id]
WHERE irc.[update_id] = @update_id
    AND irc.[database_id] = @database_id;

INSERT INTO [tmp_staging_import_relations_columns] ([tmp_import_relation_id], [tmp_import_relation_column_id], [pk_table_id],
    [fk_table_id], [pk_col_id], [fk_col_id])
SELECT ir.[id], irc.[id], irt.[pk_table_id], irt.[fk_table_id], pk_col.[column_id], fk_col.[column_id]
FROM [tmp_import_relations] ir
INNER JOIN [tmp_import_relations_columns] irc ON ir.[name] = irc.[relation_name]
    AND ir.[pk_table_name] = irc.[pk_table_name]
    AND ISNULL(ir.[pk_table_schema], '') = ISNULL(irc.[pk_table_schema], '')
    AND ir.[fk_table_name] = irc.[fk_table_name]
    AND ISNULL(ir.[fk_table_schema], '') = ISNULL(irc.[fk_table_schema], '')
    AND ir.[update_id] = irc.[update_id]
    AND ir.[database_id] = irc.[database_id]
INNER JOIN [tmp_staging_import_relations_tables] irt ON ir.[id] = irt.[tmp_import_relation_id]
INNER JOIN [columns] pk_col ON irt.[pk_table_id] = pk_col.[table_id]
    AND ISNULL(irc.[pk_column_path], '') = ISNULL(pk_col.[path], '')
    AND irc.[pk_column_name] = pk_col.[name]
INNER JOIN [columns] fk_col ON irt.[fk_table_id] = fk_col.[table_id]
    AND ISNULL(irc.[fk_column_path], '') = ISNULL(fk_col.[path], '')
    AND irc.[fk_column_name] = fk_col.[name]
WHERE ir.[update_id] = @update_id
    AND ir.[database_id] = @database_id;
