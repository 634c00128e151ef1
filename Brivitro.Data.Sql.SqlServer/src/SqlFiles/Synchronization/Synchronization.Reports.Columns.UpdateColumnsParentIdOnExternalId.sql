-- Links the columns of the reports of this update that name a parent external id to the column of that external id in
-- the same report.
UPDATE c
SET [parent_id] = parent_col.[column_id],
    [modified_by] = @modified_by
FROM [columns] c
INNER JOIN [reports] r ON c.[report_id] = r.[report_id]
INNER JOIN [columns] parent_col ON parent_col.[report_id] = r.[report_id]
    AND c.[parent_external_id] = parent_col.[external_id]
WHERE c.[update_id] = @update_id
    AND r.[update_id] = @update_id
    AND r.[database_id] = @database_id
    AND c.[parent_external_id] IS NOT NULL;
