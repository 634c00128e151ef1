-- Links the columns of the reports of this update that have no external ids to their parents in the same report by
-- path: a column of level 2 with path 'a' to the column 'a'; a deeper one with path 'a.b' to the column 'b' of path 'a'.
UPDATE c
SET [parent_id] = parent_col.[column_id],
    [modified_by] = @modified_by
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
INNER JOIN [columns] parent_col ON parent_col.[report_id] = r.[report_id]
    AND c.[path] = CASE WHEN c.[level] - 1 = 1 THEN parent_col.[name] ELSE parent_col.[path] + '.' + parent_col.[name] END
WHERE c.[update_id] = @update_id
    AND r.[update_id] = @update_id
    AND r.[database_id] = @database_id
    AND c.[external_id] IS NULL
    AND c.[parent_external_id] IS NULL;
