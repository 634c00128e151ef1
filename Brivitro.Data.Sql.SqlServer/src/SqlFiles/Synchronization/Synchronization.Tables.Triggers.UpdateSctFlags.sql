-- Flags the staged triggers for the change log while the repository still holds the old values: updated when an active
-- trigger changed its table, name, timing, events, state or definition; inserted when the source brings back a trigger
-- deleted in the repository.
UPDATE itr
SET [sct_updated] = 1
FROM [tmp_import_triggers] itr
INNER JOIN [triggers] tr ON itr.[trigger_id] = tr.[trigger_id]
WHERE itr.[database_id] = @database_id
    AND itr.[update_id] = @update_id
    AND tr.[status] = 'A'
    AND (ISNULL(itr.[table_id], 0) <> tr.[table_id]
        OR ISNULL(itr.[name], '') <> ISNULL(tr.[name], '')
        OR ISNULL(itr.[before], 0) <> tr.[before]
        OR ISNULL(itr.[after], 0) <> tr.[after]
        OR ISNULL(itr.[instead_of], 0) <> tr.[instead_of]
        OR ISNULL(itr.[on_insert], 0) <> tr.[on_insert]
        OR ISNULL(itr.[on_update], 0) <> tr.[on_update]
        OR ISNULL(itr.[on_delete], 0) <> tr.[on_delete]
        OR ISNULL(itr.[disabled], 0) <> tr.[disabled]
        OR ISNULL(itr.[definition], '') <> ISNULL(tr.[definition], ''));

UPDATE itr
SET [sct_inserted] = 1
FROM [tmp_import_triggers] itr
INNER JOIN [triggers] tr ON itr.[trigger_id] = tr.[trigger_id]
WHERE itr.[database_id] = @database_id
    AND itr.[update_id] = @update_id
    AND tr.[status] = 'D';
