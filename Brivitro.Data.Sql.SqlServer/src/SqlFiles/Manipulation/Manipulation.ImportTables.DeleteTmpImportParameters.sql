-- Clears the staged parameters of this documentation's update once the import has used them.
DELETE FROM [tmp_import_parameters]
WHERE [database_id] = @database_id
    AND [update_id] = @update_id;
