-- Clears the staged history rows of this documentation's update once the import has used them.
DELETE FROM [tmp_changes_history]
WHERE [database_id] = @database_id
    AND [update_id] = @update_id;
