-- Links the columns of this import whose parent external id names another column of the same table to that column.
UPDATE c
SET [parent_id] = parent_col.[column_id],
    [modified_by] = @modified_by
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
INNER JOIN [columns] parent_col ON parent_col.[table_id] = c.[table_id]
    AND parent_col.[external_id] = c.[parent_external_id]
WHERE c.[update_id] = @update_id
    AND t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND c.[external_id] IS NOT NULL
    AND c.[parent_external_id] IS NOT NULL;
