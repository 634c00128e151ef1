-- Points the staged history rows of tables at their tables, now that every staged table, new ones too, has its id.
UPDATE tc
SET [row_id] = it.[table_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_tables] it ON tc.[tmp_table_row_id] = it.[id]
WHERE tc.[table] = 'tables'
    AND tc.[update_id] = @update_id
    AND it.[table_id] IS NOT NULL
    AND it.[database_id] = @database_id
    AND it.[update_id] = @update_id;
