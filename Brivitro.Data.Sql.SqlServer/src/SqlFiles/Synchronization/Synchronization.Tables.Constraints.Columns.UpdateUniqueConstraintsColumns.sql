-- Brings the columns of unique constraints that the import stages up to it (the constraint by name on its table among
-- this import's tables, the column by name and path) and makes them active again.
WITH staged AS (
    SELECT uc.[unique_constraint_id], c.[column_id], iucc.[ordinal_position]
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
)
UPDATE ucc
SET [ordinal_position] = ISNULL(s.[ordinal_position], ucc.[ordinal_position]),
    [status] = 'A',
    [temp_sync_status] = 0,
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [unique_constraints_columns] ucc
INNER JOIN staged s ON ucc.[unique_constraint_id] = s.[unique_constraint_id]
    AND ucc.[column_id] = s.[column_id];
