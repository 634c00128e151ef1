-- Clears the staged unique constraints of this documentation's update once the import has used them.
DELETE FROM [tmp_import_unique_constraints]
WHERE [database_id] = @database_id
    AND [update_id] = @update_id;
