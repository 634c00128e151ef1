-- Marks deleted the columns of imported unique constraints of this import's tables that the import no longer stages.
WITH staged AS (
    SELECT uc.[unique_constraint_id], c.[column_id]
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
)
UPDATE ucc
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [unique_constraints_columns] ucc
INNER JOIN [unique_constraints] uc ON ucc.[unique_constraint_id] = uc.[unique_constraint_id]
INNER JOIN [tables] t ON uc.[table_id] = t.[table_id]
WHERE t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND uc.[source] = 'DBMS'
    AND ucc.[status] <> 'D'
    AND NOT EXISTS (SELECT 1 FROM staged s
        WHERE s.[unique_constraint_id] = ucc.[unique_constraint_id] AND s.[column_id] = ucc.[column_id]);
