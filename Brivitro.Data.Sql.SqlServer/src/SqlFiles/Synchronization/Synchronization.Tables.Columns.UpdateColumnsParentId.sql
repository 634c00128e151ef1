-- Links the nested columns of this import that have no external ids to their parents in the same table by path: a
-- column of level 2 with path 'a' to the top column 'a'; a deeper one with path 'a.b' to the column 'b' of path 'a'.
UPDATE c
SET [parent_id] = parent_col.[column_id],
    [modified_by] = @modified_by
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
INNER JOIN [columns] parent_col ON parent_col.[table_id] = c.[table_id]
    AND parent_col.[name] = c.[path]
    AND ISNULL(parent_col.[path], '') = ''
WHERE c.[update_id] = @update_id
    AND t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND c.[external_id] IS NULL
    AND c.[parent_external_id] IS NULL
    AND c.[level] = 2;

UPDATE c
SET [parent_id] = parent_col.[column_id],
    [modified_by] = @modified_by
FROM [columns] c
INNER JOIN [tables] t ON c.[table_id] = t.[table_id]
INNER JOIN [columns] parent_col ON parent_col.[table_id] = c.[table_id]
    AND c.[path] = parent_col.[path] + '.' + parent_col.[name]
WHERE c.[update_id] = @update_id
    AND t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND c.[external_id] IS NULL
    AND c.[parent_external_id] IS NULL
    AND c.[level] > 2;
