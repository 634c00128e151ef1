-- Clears the staged dependencies of this update, whichever database they came from.
DELETE FROM [tmp_import_dependencies]
WHERE [update_id] = @update_id;
