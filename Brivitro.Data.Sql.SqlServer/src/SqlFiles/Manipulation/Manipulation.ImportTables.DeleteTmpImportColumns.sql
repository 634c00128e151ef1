-- Clears the staged columns of this documentation's update once the import has used them.
DELETE FROM [tmp_import_columns]
WHERE [database_id] = @database_id
    AND [update_id] = @update_id;
