-- Stages, for each relation the import brings, the ids of its primary-key and foreign-key tables: in this documentation
-- for a side flagged as from the current database, else in the documentation of the database named on that side. A
-- relation whose table is not found is left out. Rows staged before for these relations are replaced.
DELETE irt
FROM [tmp_staging_import_relations_tables] irt
INNER JOIN [tmp_import_relations] ir ON irt.[tmp_import_relation_id] = ir.[id]
WHERE ir.[update_id] = @update_id
    AND ir.[database_id] = @database_id;

INSERT INTO [tmp_staging_import_relations_tables] ([tmp_import_relation_id], [pk_database_id], [fk_database_id], [pk_table_id],
    [fk_table_id])
SELECT r.[tmp_import_relation_id], r.[pk_database_id], r.[fk_database_id], pk_t.[table_id], fk_t.[table_id]
FROM (
    SELECT ir.[id] AS [tmp_import_relation_id],
        CASE WHEN ir.[is_pk_from_current_database] = 1 THEN ir.[database_id] ELSE pk_db.[database_id] END AS [pk_database_id],
        CASE WHEN ir.[is_fk_from_current_database] = 1 THEN ir.[database_id] ELSE fk_db.[database_id] END AS [fk_database_id],
        ir.[pk_table_schema], ir.[pk_table_name], ir.[fk_table_schema], ir.[fk_table_name]
    FROM [tmp_import_relations] ir
    LEFT JOIN [databases] pk_db ON ir.[pk_table_database_name] = pk_db.[name]
        AND ir.[is_pk_from_current_database] = 0
    LEFT JOIN [databases] fk_db ON ir.[fk_table_database_name] = fk_db.[name]
        AND ir.[is_fk_from_current_database] = 0
    WHERE ir.[update_id] = @update_id
        AND ir.[database_id] = @database_id
) r
INNER JOIN [tables] pk_t ON pk_t.[database_id] = r.[pk_database_id]
    AND ISNULL(pk_t.[schema], '') = ISNULL(r.[pk_table_schema], '')
    AND pk_t.[name] = r.[pk_table_name]
INNER JOIN [tables] fk_t ON fk_t.[database_id] = r.[fk_database_id]
    AND ISNULL(fk_t.[schema], '') = ISNULL(r.[fk_table_schema], '')
    AND fk_t.[name] = r.[fk_table_name];
