-- Points the staged history rows of the columns of reports at their columns, now that every staged column, new ones
-- too, has its id.
UPDATE tc
SET [row_id] = ic.[column_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_columns] ic ON tc.[tmp_table_row_id] = ic.[id]
WHERE tc.[table] = 'columns'
    AND tc.[update_id] = @update_id
    AND tc.[database_id] = @database_id
    AND ic.[report_id] IS NOT NULL
    AND ic.[column_id] IS NOT NULL;
