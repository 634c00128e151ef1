-- After the insert, gives the staged triggers still without a trigger id the id of their new trigger (by name on their
-- table) and marks them inserted for the change log.
UPDATE itr
SET [trigger_id] = tr.[trigger_id],
    [sct_inserted] = 1
FROM [tmp_import_triggers] itr
INNER JOIN [tables] t ON itr.[table_id] = t.[table_id]
INNER JOIN [triggers] tr ON itr.[name] = tr.[name]
    AND t.[table_id] = tr.[table_id]
WHERE itr.[trigger_id] IS NULL
    AND itr.[update_id] = @update_id
    AND itr.[database_id] = @database_id
    AND t.[update_id] = @update_id;
