-- Marks deleted the imported triggers of this import's tables that no staged trigger matches any more; triggers already
-- deleted keep their update, so they are not logged as deleted again.
UPDATE tr
SET [status] = 'D',
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [triggers] tr
INNER JOIN [tables] t ON tr.[table_id] = t.[table_id]
WHERE t.[update_id] = @update_id
    AND t.[database_id] = @database_id
    AND tr.[status] <> 'D'
    AND tr.[source] = 'DBMS'
    AND NOT EXISTS (SELECT 1 FROM [tmp_import_triggers] itr
        WHERE itr.[trigger_id] = tr.[trigger_id]
            AND itr.[table_id] = t.[table_id]
            AND itr.[update_id] = @update_id
            AND itr.[database_id] = @database_id);
