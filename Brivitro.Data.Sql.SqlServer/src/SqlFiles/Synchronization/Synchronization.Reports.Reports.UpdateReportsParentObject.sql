-- Copies the parents found for the staged reports onto their reports; a report is never its own parent and an
-- unresolved parent (NULL) clears none.
UPDATE r
SET [parent_id] = ir.[parent_id],
    [parent_object_type] = ir.[parent_object_type]
FROM [reports] r
INNER JOIN [tmp_import_reports] ir ON r.[report_id] = ir.[report_id]
WHERE ir.[parent_id] <> r.[report_id]
    AND ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id;
