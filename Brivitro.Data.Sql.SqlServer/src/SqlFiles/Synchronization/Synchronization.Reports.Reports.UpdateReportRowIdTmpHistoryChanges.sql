-- Points the staged history rows of reports at their reports, now that every staged report, new ones too, has its id.
UPDATE tc
SET [row_id] = ir.[report_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_reports] ir ON tc.[tmp_table_row_id] = ir.[id]
WHERE tc.[table] = 'reports'
    AND tc.[update_id] = @update_id
    AND ir.[report_id] IS NOT NULL
    AND ir.[database_id] = @database_id
    AND ir.[update_id] = @update_id;
