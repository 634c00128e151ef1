-- Logs an UPDATED change, with the values before and after, for each staged trigger that UpdateSctFlags marked; runs
-- before UpdateTriggers overwrites the values before. Nothing on a documentation's first import (update of type IMPORT).
IF NOT EXISTS (SELECT 1 FROM [schema_updates] u WHERE u.[update_id] = @update_id AND u.[type] = 'IMPORT')
    INSERT INTO [triggers_changes] ([database_id], [trigger_id], [table_id], [name], [before], [after], [instead_of],
        [on_insert], [on_update], [on_delete], [disabled], [definition], [before_before], [before_after], [before_instead_of],
        [before_on_insert], [before_on_update], [before_on_delete], [before_disabled], [before_definition], [type],
        [operation], [valid_from], [update_id])
    SELECT @database_id, itr.[trigger_id], itr.[table_id], tr.[name], ISNULL(itr.[before], 0), ISNULL(itr.[after], 0),
        ISNULL(itr.[instead_of], 0), ISNULL(itr.[on_insert], 0), ISNULL(itr.[on_update], 0), ISNULL(itr.[on_delete], 0),
        ISNULL(itr.[disabled], 0), itr.[definition], tr.[before], tr.[after], tr.[instead_of],
        tr.[on_insert], tr.[on_update], tr.[on_delete], tr.[disabled], tr.[definition], tr.[type],
        'UPDATED', GETDATE(), @update_id
    FROM [tmp_import_triggers] itr
    INNER JOIN [triggers] tr ON itr.[trigger_id] = tr.[trigger_id]
    WHERE itr.[update_id] = @update_id
        AND itr.[database_id] = @database_id
        AND itr.[sct_updated] = 1;
