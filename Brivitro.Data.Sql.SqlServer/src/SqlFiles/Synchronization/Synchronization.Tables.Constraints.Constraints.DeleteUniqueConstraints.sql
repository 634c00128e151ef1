-- Marks deleted the imported unique constraints of this import's tables that the import no longer stages; constraints
-- users added are kept.
UPDATE uc
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [unique_constraints] uc
INNER JOIN [tables] t ON uc.[table_id] = t.[table_id]
WHERE t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND uc.[status] <> 'D'
    AND uc.[source] = 'DBMS'
    AND NOT EXISTS (SELECT 1 FROM [tmp_import_unique_constraints] iuc
        WHERE iuc.[update_id] = @update_id
            AND iuc.[database_id] = @database_id
            AND iuc.[name] = uc.[name]
            AND iuc.[object_name] = t.[name]
            AND COALESCE(iuc.[object_schema], '') = COALESCE(t.[schema], '')
            AND (iuc.[object_type] IS NULL OR iuc.[object_type] = t.[object_type]));
