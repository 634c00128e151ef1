-- Points the staged history rows of procedures at their procedures, now that every staged procedure, new ones too, has
-- its id.
UPDATE tc
SET [row_id] = ip.[procedure_id]
FROM [tmp_changes_history] tc
INNER JOIN [tmp_import_procedures] ip ON tc.[tmp_table_row_id] = ip.[id]
WHERE tc.[table] = 'procedures'
    AND tc.[update_id] = @update_id
    AND ip.[procedure_id] IS NOT NULL
    AND ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id;
