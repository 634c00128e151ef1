-- Points the staged history rows of triggers at their triggers, now that new triggers have their ids.
UPDATE tc
SET [row_id] = itr.[trigger_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_triggers] itr ON tc.[tmp_table_row_id] = itr.[id]
WHERE tc.[table] = 'triggers'
    AND tc.[update_id] = @update_id
    AND itr.[trigger_id] IS NOT NULL
    AND itr.[update_id] = @update_id
    AND itr.[database_id] = @database_id;
