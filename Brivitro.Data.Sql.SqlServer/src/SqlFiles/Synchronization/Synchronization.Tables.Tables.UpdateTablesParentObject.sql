-- Copies the parents found for the staged tables to their tables; a table is never made its own parent, and a parent
-- not found leaves the stored one in place.
UPDATE t
SET [parent_id] = it.[parent_id],
    [parent_object_type] = it.[parent_object_type]
FROM [tables] t
INNER JOIN [tmp_import_tables] it ON t.[table_id] = it.[table_id]
WHERE it.[parent_id] <> t.[table_id]
    AND it.[database_id] = @database_id
    AND it.[update_id] = @update_id;
