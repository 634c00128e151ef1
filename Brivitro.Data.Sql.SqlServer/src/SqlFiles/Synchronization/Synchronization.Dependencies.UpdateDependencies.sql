-- Brings the matched dependencies into this update and makes them active again; the attributes they lack are taken from
-- the import, those they hold stay.
UPDATE dep
SET [status] = 'A',
    [temp_sync_status] = 0,
    [referenced_type] = COALESCE(dep.[referenced_type], tmp.[referenced_type]),
    [referencing_type] = COALESCE(dep.[referencing_type], tmp.[referencing_type]),
    [is_caller_dependent] = COALESCE(dep.[is_caller_dependent], tmp.[is_caller_dependent]),
    [is_ambiguous] = COALESCE(dep.[is_ambiguous], tmp.[is_ambiguous]),
    [dependency_type] = COALESCE(dep.[dependency_type], tmp.[dependency_type]),
    [update_id] = @update_id,
    [modified_by] = @modified_by,
    [last_modification_date] = GETDATE()
FROM [dependencies] dep
INNER JOIN [tmp_import_dependencies] tmp ON dep.[dependency_id] = tmp.[dependency_id]
WHERE tmp.[update_id] = @update_id;
