-- Adds the columns of unique constraints that the import stages and that their constraint does not hold yet (the
-- constraint by name on its table among this import's tables, the column by name and path).
INSERT INTO [unique_constraints_columns] ([unique_constraint_id], [column_id], [ordinal_position], [status],
    [temp_sync_status], [update_id], [created_by], [modified_by])
SELECT DISTINCT uc.[unique_constraint_id], c.[column_id], ISNULL(iucc.[ordinal_position], 0), 'A', 0, @update_id, @created_by,
    @modified_by
FROM [tmp_import_unique_constraints_columns] iucc
INNER JOIN [tables] t ON iucc.[object_name] = t.[name]
    AND COALESCE(iucc.[object_schema], '') = COALESCE(t.[schema], '')
    AND (iucc.[object_type] IS NULL OR iucc.[object_type] = t.[object_type])
    AND iucc.[database_id] = t.[database_id]
INNER JOIN [unique_constraints] uc ON uc.[table_id] = t.[table_id] AND uc.[name] = iucc.[constraint_name]
INNER JOIN [columns] c ON c.[table_id] = t.[table_id] AND c.[name] = iucc.[column_name]
    AND ISNULL(c.[path], '') = ISNULL(iucc.[column_path], '')
WHERE iucc.[update_id] = @update_id
    AND iucc.[database_id] = @database_id
    AND t.[update_id] = @update_id
    AND NOT EXISTS (SELECT 1 FROM [unique_constraints_columns] ucc
        WHERE ucc.[unique_constraint_id] = uc.[unique_constraint_id] AND ucc.[column_id] = c.[column_id]);
