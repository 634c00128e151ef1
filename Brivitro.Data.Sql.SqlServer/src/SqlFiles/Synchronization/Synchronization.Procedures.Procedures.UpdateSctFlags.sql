-- Flags the staged procedures for the change log while the repository still holds the old values: updated when an
-- active imported procedure changed its type, definition, function type or subtype (NULL taken as empty); inserted when
-- the source brings back a procedure deleted in the repository or one a user created.
UPDATE ip
SET [sct_updated] = 1
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[procedure_id] = p.[procedure_id]
WHERE ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id
    AND p.[status] = 'A'
    AND ip.[status] <> 'D'
    AND p.[source] = 'DBMS'
    AND (ISNULL(p.[object_type], '') <> ISNULL(ip.[object_type], '')
        OR ISNULL(p.[definition], '') <> ISNULL(ip.[definition], '')
        OR ISNULL(p.[function_type], '') <> ISNULL(ip.[function_type], '')
        OR ISNULL(p.[subtype], '') <> ISNULL(ip.[subtype], ''));

UPDATE ip
SET [sct_inserted] = 1
FROM [tmp_import_procedures] ip
INNER JOIN [procedures] p ON ip.[procedure_id] = p.[procedure_id]
WHERE ip.[database_id] = @database_id
    AND ip.[update_id] = @update_id
    AND ip.[status] = 'A'
    AND (p.[status] = 'D' OR p.[source] = 'USER');
