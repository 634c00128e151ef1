/*
 * Builds T-SQL batches that move imported trigger metadata from the staging table
 * tmp_import_triggers into the triggers repository and record what changed. Each method only
 * returns text: nothing is executed here and the class keeps no state. Interpolating a
 * SqlParameter writes its ParameterName, because SqlParameter.ToString returns it, so the command
 * that runs a batch must carry those same parameters. The batches share state through staging
 * columns: resolved table_id and trigger_id, the sct_inserted and sct_updated flags, and the
 * status and update_id written to triggers. Later statements read these to decide what to insert,
 * update, soft-delete and log.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands;

/// <summary>
/// Implements the trigger part of the import command set. Every method returns a batch scoped to
/// one database_id and one update_id.
/// </summary>
public class TmpImportTablesTriggersOperationsCommands : ITmpImportTriggersOperationsCommands
{

    /// <summary>
    /// Inserts staging rows that have no matching repository trigger as new active triggers, with
    /// status 'A' and temp_sync_status 0. created_by and modified_by are both set to the importing
    /// user.
    /// </summary>
    public string InsertTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        // A staging row with a NULL trigger_id never matches the LEFT JOIN, so it counts as new.
        // The INNER JOIN on tables drops rows whose table_id was not resolved or whose table is
        // not from the current update. Columns are matched by position, so the custom field names
        // produced with no alias must come in the same order as the values produced for itr.
        return $@"
        INSERT INTO [triggers]
        (
            [name],
            [table_id],
            [before],
            [after],
            [instead_of],
            [on_insert],
            [on_update],
            [on_delete],
            [disabled],
            [status],
            [temp_sync_status],
            [definition],
            [description],
            [update_id],
            [created_by],
            [modified_by],
            [subtype],
            {CustomFieldsStatementGenerator.GetInsertFields()}
        )
        SELECT
            itr.name,
            t.table_id,
            itr.before,
            itr.after,
            itr.instead_of,
            itr.on_insert,
            itr.on_update,
            itr.on_delete,
            itr.disabled,
            'A',
            0,
            itr.definition,
            itr.description,
            {updateIdParam},
            {userParam},
            {userParam},
            itr.subtype,
            {CustomFieldsStatementGenerator.GetInsertFields("itr")}
        FROM
            [tmp_import_triggers] itr
        INNER JOIN [tables] t ON
            itr.[table_id] = t.[table_id]
        LEFT JOIN [triggers] tr ON
            itr.[trigger_id] = tr.[trigger_id]
        WHERE
            itr.[update_id] = {updateIdParam}
            AND itr.[database_id] = {databaseIdParam}
            AND	tr.[trigger_id] IS NULL
            AND t.[update_id] = {updateIdParam}
        ";
    }

    /// <summary>
    /// Logs an 'ADDED' row in triggers_changes for each staging trigger flagged sct_inserted. The
    /// inner join on trigger_id yields rows only once that id is filled in, for example after
    /// UpdateEmptyTmpTriggersObjectIdTriggerId has run after InsertTriggers. The trigger type is
    /// taken from the repository row.
    /// </summary>
    public string InsertTriggersChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // RETURN ends the whole batch, so when the update is of type 'IMPORT' no change rows are
        // written at all.
        return $@"
        IF EXISTS
        (
        -- skip first documentation import to Brivitro application
            SELECT 
                1
            FROM 
                [schema_updates] [u] 
                    
            WHERE
                [u].[update_id] = {updateIdParam}
                AND [u].[type] = 'IMPORT'
        )
        BEGIN
            RETURN;
        END;
        ELSE
        BEGIN
            INSERT INTO [triggers_changes]
            (
                [database_id],
                [trigger_id],
                [table_id],
                [name],
                [before],
                [after],
                [instead_of],
                [on_insert],
                [on_update],
                [on_delete],
                [disabled],
                [definition],
                [type],
                [operation],
                [valid_from],
                [update_id]
            )
            SELECT
                {databaseIdParam},
                itr.[trigger_id],
                itr.[table_id],
                itr.[name],
                itr.[before],
                itr.[after],
                itr.[instead_of],
                itr.[on_insert],
                itr.[on_update],
                itr.[on_delete],
                itr.[disabled],
                itr.[definition],
                tr.[type],
                'ADDED',
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_triggers] itr
            INNER JOIN [triggers] tr ON
                itr.[trigger_id] = tr.[trigger_id]
            WHERE
                    itr.[update_id] = {updateIdParam}
                AND itr.[database_id] = {databaseIdParam}
                AND itr.[sct_inserted] = 1;
        END
        ";
    }

    /// <summary>
    /// Logs a 'DELETED' row, stamped in valid_to, for each trigger that SoftDeleteTriggers marked
    /// in this update. It has no 'IMPORT' guard, so it writes rows for any update type.
    /// </summary>
    public string InsertTriggersChangesOnSoftDeletion(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Values come from the repository row, because a deleted trigger has no staging row. The
        // match depends on SoftDeleteTriggers having set status 'D' and update_id first.
        return $@"
        INSERT INTO [triggers_changes]
        (
            [database_id],
            [trigger_id],
            [table_id],
            [name],
            [before],
            [after],
            [instead_of],
            [on_insert],
            [on_update],
            [on_delete],
            [disabled],
            [definition],
            [type],
            [operation],
            [valid_to],
            [update_id]
        )
        SELECT
            {databaseIdParam},
            tr.[trigger_id],
            tr.[table_id],
            tr.[name],
            tr.[before],
            tr.[after],
            tr.[instead_of],
            tr.[on_insert],
            tr.[on_update],
            tr.[on_delete],
            tr.[disabled],
            tr.[definition],
            tr.[type],
            'DELETED',
            GETDATE(),
            {updateIdParam}
        FROM
            [triggers] tr
        INNER JOIN [tables] t ON
            tr.[table_id] = t.[table_id]
        WHERE
        -- insert triggers that were deleted during current import
                tr.[update_id] = {updateIdParam}
            AND tr.[status] = 'D'
            AND t.[database_id] = {databaseIdParam}
            AND tr.[update_id] = {updateIdParam};
        ";
    }

    /// <summary>
    /// Logs an 'UPDATED' row for each staging trigger flagged sct_updated, storing the imported
    /// values next to the current repository values in the before_ columns. It must run before
    /// UpdateTriggers; otherwise the repository already holds the new values and before_ would
    /// equal the new ones.
    /// </summary>
    public string InsertTriggersChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // The name is taken from tr, not itr, so a renamed trigger is logged under its old name.
        // The same 'IMPORT' RETURN guard ends the batch without inserting.
        return $@"
        IF EXISTS
        (
        -- skip first documentation import to Brivitro application
            SELECT 
                1
            FROM 
                [schema_updates] [u] 
                    
            WHERE
                [u].[update_id] = {updateIdParam}
                AND [u].[type] = 'IMPORT'
        )
        BEGIN
            RETURN;
        END;
        ELSE
        BEGIN
            INSERT INTO [triggers_changes]
            (
                [database_id],
                [trigger_id],
                [table_id],
                [name],
                [before],
                [after],
                [instead_of],
                [on_insert],
                [on_update],
                [on_delete],
                [disabled],
                [definition],
                [before_before],
                [before_after],
                [before_instead_of],
                [before_on_insert],
                [before_on_update],
                [before_on_delete],
                [before_disabled],
                [before_definition],
                [type],
                [operation],
                [valid_from],
                [update_id]
            )
            SELECT
                {databaseIdParam},
                itr.trigger_id,
                itr.table_id,
                tr.[name],
                itr.[before],
                itr.[after],
                itr.[instead_of],
                itr.[on_insert],
                itr.[on_update],
                itr.[on_delete],
                itr.[disabled],
                itr.[definition],
                tr.[before],
                tr.[after],
                tr.[instead_of],
                tr.[on_insert],
                tr.[on_update],
                tr.[on_delete],
                tr.[disabled],
                tr.[definition],
                tr.[type],
                'UPDATED',
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_triggers] itr
            INNER JOIN [triggers] tr ON
                itr.[trigger_id] = tr.[trigger_id]
            WHERE
                    itr.[update_id] = {updateIdParam}
                AND itr.[database_id] = {databaseIdParam}
                AND itr.[sct_updated] = 1;
        END
        ";
    }

    /// <summary>
    /// Queues history rows in tmp_changes_history for tracked trigger columns that the import fills
    /// for the first time. row_id is left NULL here and later set by
    /// UpdateTriggersRowIdTmpHistoryChanges.
    /// </summary>
    public string InsertTriggersTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam)
    {
        // The cursor reads each history column name together with its [triggers] flag and builds
        // one dynamic INSERT per column flagged 1. Column names go through QUOTENAME, and the
        // product strings have single quotes doubled by REPLACE so they stay inside their
        // literals. A row is recorded only when the imported value is non-empty and the repository
        // value is NULL or empty. New triggers always qualify, because the LEFT JOIN gives NULL.
        // For example, an imported description 'abc' over an existing '' is recorded, while over
        // an existing 'x' it is skipped.
        return $@"
        DECLARE @column_name VARCHAR(100), @is_tracked INT;
        DECLARE column_name_cursor CURSOR FOR
        SELECT
            column_name,
            [triggers]
        FROM
            history_changes_columns;

        OPEN column_name_cursor

        FETCH NEXT FROM column_name_cursor INTO @column_name, @is_tracked;

        WHILE @@FETCH_STATUS = 0

        BEGIN
            IF @is_tracked = 1 
            BEGIN
                EXEC (
                'INSERT INTO [tmp_changes_history] 
                (
                    [update_id],
                    [database_id],
                    [table],
                    [column],
                    [tmp_table_row_id],
                    [row_id],
                    [value],
                    [value_plain],
                    [user_id],
                    [product],
                    [client_version],
                    [source_id]
                )
                SELECT 
                    '+{updateIdParam}+',
                    '+{databaseIdParam}+',
                    ''triggers'',
                    '''+REPLACE(@column_name,'''','''''')+''',
                    itr.id,
                    null,
                    itr.'+QUOTENAME(@column_name)+',
                    null,
                    '+{userIdParam}+',
                    '''+REPLACE({productParam},'''','''''')+''',
                    '''+REPLACE({productVersionParam},'''','''''')+''',
                    null
                FROM 
                    [tmp_import_triggers] itr
                INNER JOIN [tables] t ON
                    itr.[table_id] = t.[table_id]
                LEFT JOIN [triggers] tr ON
                    itr.[trigger_id] = tr.[trigger_id]
                WHERE 
                        itr.[update_id] = '+{updateIdParam}+'
                    AND itr.[database_id] = '+{databaseIdParam}+'
                    AND t.[update_id] = '+{updateIdParam}+'
                    AND 
                    (
                        (itr.'+QUOTENAME(@column_name)+' IS NOT NULL 
                        AND DATALENGTH(itr.'+QUOTENAME(@column_name)+') != 0
                        AND
                        (
                            tr.'+QUOTENAME(@column_name)+' IS NULL 
                            OR DATALENGTH(tr.'+QUOTENAME(@column_name)+') = 0
                        ))
                    );'
                )
            END

            FETCH NEXT FROM column_name_cursor INTO @column_name, @is_tracked;
        END

        CLOSE column_name_cursor;

        DEALLOCATE column_name_cursor;
        ";
    }

    /// <summary>
    /// Flags has_triggers_changes in tables_changes for every table whose triggers were inserted,
    /// updated or soft-deleted in this update. Missing tables_changes rows are created with
    /// operation 'UPDATED'. The temp table is dropped before it is built, in case one is left over
    /// in the session, and dropped again at the end. ISNULL on update_id lets NULL update ids on
    /// both sides count as a match. A matched row only has its flag set, and its other columns are
    /// left as they are.
    /// </summary>
    public string MergeObjectsChangesOnTriggersChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Grouping by table collapses several triggers on one table into one source row. Without it, MERGE
        // would fail when more than one source row matches the same target row.
        return $@"
        IF EXISTS
        (
        -- skip first documentation import to Brivitro application
            SELECT 
                1
            FROM 
                [schema_updates] [u] 
                    
            WHERE
                [u].[update_id] = {updateIdParam}
                AND [u].[type] = 'IMPORT'
        )
        BEGIN
            RETURN;
        END;
        ELSE
        BEGIN
            IF OBJECT_ID('tempdb..#temp_triggers_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_triggers_changes;

            -- Add rows for updated/inserted triggers
            SELECT
                update_id,
                table_id,
                object_type,
                database_id,
                [object_name],
                object_schema
            INTO 
                #temp_triggers_changes
            FROM
                [tmp_import_triggers]
            WHERE
                    update_id = {updateIdParam}
                AND database_id = {databaseIdParam}
                AND (sct_inserted = 1 OR sct_updated = 1);

            -- Add rows for deleted triggers
            INSERT INTO #temp_triggers_changes
            (
                update_id,
                table_id,
                object_type,
                database_id,
                [object_name],
                [object_schema]
            )
            SELECT
                {updateIdParam},
                t.table_id,
                t.object_type,
                {databaseIdParam},
                t.[name],
                t.[schema]
            FROM
                [triggers] tr
            INNER JOIN [tables] t ON
                tr.[table_id] = t.table_id
            WHERE
            -- insert triggers that were deleted during current import
                    tr.[update_id] = {updateIdParam}
                AND tr.[status] = 'D'
                AND t.[database_id] = {databaseIdParam}
                AND t.[update_id] = {updateIdParam};


            MERGE [tables_changes] AS [target]
            USING
            (
                SELECT
                    update_id,
                    table_id,
                    MAX(object_type) AS object_type,
                    MAX(database_id) AS database_id,
                    MAX([object_name]) AS [object_name],
                    MAX(object_schema) AS object_schema
                FROM #temp_triggers_changes
                GROUP BY update_id, table_id
            ) AS [source]
            ON 
                [target].[table_id] = [source].[table_id]
            AND ISNULL([target].[update_id], 0) = ISNULL([source].[update_id], 0)
            WHEN NOT MATCHED BY TARGET THEN
            INSERT
            (
                update_id,
                table_id,
                database_id,
                [schema],
                [name],
                [object_type],
                operation,
                has_triggers_changes
            )
            VALUES
            (
                source.update_id,
                source.table_id,
                source.database_id,
                source.[object_schema],
                source.[object_name],
                source.[object_type],
                'UPDATED',
                1
            )
            WHEN MATCHED THEN
            UPDATE
            SET	
                has_triggers_changes = 1;
            

            IF OBJECT_ID('tempdb..#temp_triggers_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_triggers_changes;
        END;
        ";
    }

    /// <summary>
    /// Soft-deletes repository triggers on current-update tables that have no staging row in this
    /// import. It sets status 'D', stamps update_id and modified_by, and changes only rows whose
    /// source is 'DBMS'.
    /// </summary>
    public string SoftDeleteTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        // The stamped update_id is what InsertTriggersChangesOnSoftDeletion and
        // MergeObjectsChangesOnTriggersChanged later use to find these deletions, so this batch
        // must run before them. A trigger with no staging row leaves itr.trigger_id NULL after the
        // LEFT JOIN, and that is the deletion test.
        return $@"
        UPDATE tr
        SET
            tr.[status] = 'D',
            tr.[update_id] = {updateIdParam},
            tr.[modified_by] = {userParam}
        FROM
            [triggers] tr
        INNER JOIN [tables] t ON
            tr.[table_id] = t.[table_id]
        LEFT JOIN 
        (
        -- get tmp_import_triggers for current import
            SELECT
                [trigger_id],
                [table_id]
            FROM
                [tmp_import_triggers] itr
            WHERE
                    itr.[update_id] = {updateIdParam}
                AND itr.[database_id] = {databaseIdParam}
        ) itr ON
                tr.[trigger_id] = itr.[trigger_id]
            AND t.[table_id] = itr.[table_id]
        WHERE 
                itr.[trigger_id] IS NULL
            AND t.[update_id] = {updateIdParam}
            AND tr.[status] != 'D'  -- change status for not yet deleted triggers to avoid duplicated entries
            AND tr.[source] = 'DBMS';
        ";
    }

    /// <summary>
    /// After InsertTriggers, fills in trigger_id for staging rows that still lack it by looking up
    /// a trigger with the same name on the same table. Every such row gets sct_inserted = 1, even
    /// when no trigger is found and trigger_id stays NULL.
    /// </summary>
    public string UpdateEmptyTmpTriggersObjectIdTriggerId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Only tables stamped with the current update are joined, so staging rows tied to other
        // tables are left untouched.
        return $@"
        --try to get table_id on name and schema
        UPDATE 
            [tmp_import_triggers]
        SET
            [trigger_id] = tr.trigger_id,
            [sct_inserted] = 1 -- if not existed earlier and after insert exists it means new row inserted
        FROM
            [tmp_import_triggers] itr
        INNER JOIN [tables] t ON
                    itr.[table_id] = t.[table_id]
        LEFT JOIN [triggers] tr ON
                itr.[name] = tr.[name]
            AND t.[table_id] = tr.[table_id]
        WHERE
                itr.[trigger_id] IS NULL -- update null values
            AND	itr.update_id = {updateIdParam} -- tmp_ for current import 
            AND itr.database_id = {databaseIdParam} -- tmp_ for current import
            AND t.[update_id] = {updateIdParam}; -- tables from current import
        ";
    }

    /// <summary>
    /// Sets the staging change flags by comparing each matched staging row with its repository
    /// trigger. It must run before UpdateTriggers, which copies the staged values over and sets
    /// status 'A', leaving nothing to compare.
    /// </summary>
    public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // ISNULL makes a NULL on one side equal to an empty value on the other; for numeric
        // columns the empty string converts to zero. Only active ('A') triggers can be flagged as
        // updated, and a matched 'D' trigger is flagged as inserted instead, so one staging row
        // gets at most one of the two flags from this batch.
        return $@"
        -- triggers exists in both tmp_import_triggers and triggers, checking for properties changes
        UPDATE itr
            SET sct_updated = 1
        FROM 
            [tmp_import_triggers] itr
        INNER JOIN [triggers] tr ON
            itr.[trigger_id] = tr.[trigger_id]
        WHERE 
                itr.[database_id] = {databaseIdParam} -- current documentation
            AND itr.[update_id] = {updateIdParam} -- current update
            AND tr.[status] = 'A' -- existing triggers
            AND 
            (
                ISNULL([itr].[table_id],'') <> ISNULL([tr].[table_id],'')
                OR ISNULL([itr].[name],'') <> ISNULL([tr].[name],'')
                OR ISNULL([itr].[before],'') <> ISNULL([tr].[before],'')
                OR ISNULL([itr].[after],'') <> ISNULL([tr].[after],'')
                OR ISNULL([itr].[instead_of],'') <> ISNULL([tr].[instead_of],'')
                OR ISNULL([itr].[on_insert],'') <> ISNULL([tr].[on_insert],'')
                OR ISNULL([itr].[on_update],'') <> ISNULL([tr].[on_update],'')
                OR ISNULL([itr].[on_delete],'') <> ISNULL([tr].[on_delete],'')
                OR ISNULL([itr].[disabled],'') <> ISNULL([tr].[disabled],'')
                OR ISNULL([itr].[definition],'') <> ISNULL([tr].[definition],'')
            );

        -- trigger exists in tmp_import_triggerts but marked as deleted in triggers, hence marked as ADDED once again
        UPDATE itr
            SET sct_inserted = 1
        FROM
            [tmp_import_triggers] itr
        INNER JOIN [triggers] tr ON
            itr.[trigger_id] = tr.[trigger_id]
        WHERE 
                itr.[database_id] = {databaseIdParam}
            AND itr.[update_id] = {updateIdParam}
            AND tr.[status] = 'D' -- deleted in repo
        ";
    }

    /// <summary>
    /// Resolves table_id and trigger_id for staging rows that have neither. The owning table is
    /// found by name, schema, object type and database, and the trigger by name on that table.
    /// </summary>
    public string UpdateTmpTriggersObjectIdTriggerId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // COALESCE lets a NULL schema match an empty one: object_schema NULL matches a table whose
        // schema is ''. A NULL object_type matches any type. Only tables stamped with the current
        // update can match, and the LEFT JOIN keeps the table even when no trigger of that name
        // exists, leaving trigger_id NULL for InsertTriggers to treat as new.
        return $@"
        --try to get table_id on name and schema
        UPDATE 
            [tmp_import_triggers]
        SET
            [table_id] = t.table_id,
            [trigger_id] = tr.trigger_id
        FROM
            [tmp_import_triggers] itr
        INNER JOIN [tables] t ON
                itr.[object_name] = t.[name]
            AND	COALESCE(itr.[object_schema], '') = COALESCE(t.[schema], '')
            AND (itr.[object_type] IS NULL OR itr.[object_type] = t.[object_type])
            AND itr.[database_id] = t.[database_id]
        LEFT JOIN [triggers] tr ON
                itr.[name] = tr.[name]
            AND t.[table_id] = tr.[table_id]
        WHERE
                itr.[table_id] IS NULL
            AND itr.[trigger_id] IS NULL
            AND	itr.update_id = {updateIdParam}
            AND itr.database_id = {databaseIdParam}
            AND t.[update_id] = {updateIdParam};
            ";
    }

    /// <summary>
    /// Overwrites matched repository triggers with the staged values and sets status 'A', which
    /// also revives triggers that were soft-deleted. It stamps update_id and modified_by.
    /// </summary>
    public string UpdateTriggers(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        // An existing non-empty description is kept, and the imported one is used only when the
        // stored value is NULL or zero-length. The custom field assignments come from
        // CustomFieldsStatementGenerator with tr as target and itr as source.
        return $@"
        UPDATE tr
        SET
            [name] = itr.name,
            [before] = itr.before,
            [after] = itr.after,
            [instead_of] = itr.instead_of,
            [on_insert] = itr.on_insert,
            [on_update] = itr.on_update,
            [on_delete] = itr.on_delete,
            [disabled] = itr.disabled,
            [status] = 'A',
            [temp_sync_status] = 0,
            [definition] = itr.definition,
            [description] = CASE
                                WHEN tr.description IS NULL
                                    OR DATALENGTH(tr.description) = 0
                                THEN itr.description
                                ELSE tr.description
                            END,
            [update_id] = {updateIdParam},
            [modified_by] = {userParam},
            [subtype] = itr.subtype,
            --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
            {CustomFieldsStatementGenerator.GetUpdateFields("tr", "itr", false)}
        FROM 
            [triggers] tr
        INNER JOIN [tables] t ON
            tr.[table_id] = t.[table_id]
        INNER JOIN [tmp_import_triggers] itr ON
            tr.[trigger_id] = itr.[trigger_id]
        WHERE
                itr.[update_id] = {updateIdParam}
            AND itr.[database_id] = {databaseIdParam}
            AND	t.[update_id] = {updateIdParam};
        ";
    }

    /// <summary>
    /// Copies imported custom field values onto matched triggers, one column at a time. The columns
    /// are the custom fields enabled for this database with update_values = 1 and
    /// trigger_visibility = 1.
    /// </summary>
    public string UpdateTriggersCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // DISTINCT keeps a field shared by several links from being copied twice. Each name is
        // wrapped by QUOTENAME in the dynamic UPDATE. The parameter values are converted to
        // NVARCHAR so they can be joined into the statement text, which EXEC then runs on its own.
        // If no field qualifies, the loop body never runs.
        return $@"
        DECLARE @cf_name NVARCHAR(50);
        DECLARE @sql NVARCHAR(MAX);

        DECLARE cf_cursor CURSOR FOR   
            SELECT DISTINCT
                cf.field_name
            FROM 
                [documentation_custom_fields] dcf
            INNER JOIN [custom_fields] cf ON
                dcf.custom_field_id = cf.custom_field_id
            WHERE
                    dcf.database_id = {databaseIdParam}
                AND dcf.update_values = 1
                AND cf.trigger_visibility = 1;

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @sql = N'
            UPDATE tr
            SET
                tr.'+QUOTENAME(@cf_name)+' = itr.'+QUOTENAME(@cf_name)+'
            FROM 
                [triggers] tr
            INNER JOIN [tables] t ON
                tr.[table_id] = t.[table_id]
            INNER JOIN [tmp_import_triggers] itr ON
                tr.[trigger_id] = itr.[trigger_id]
            WHERE
                    itr.[update_id] = '+CONVERT(NVARCHAR(MAX), {updateIdParam})+'
                AND itr.[database_id] = '+CONVERT(NVARCHAR(MAX), {databaseIdParam})+'
                AND	t.[update_id] = '+CONVERT(NVARCHAR(MAX), {updateIdParam})+';
            ';
            EXEC(@sql);
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
    }

    /// <summary>
    /// Fills row_id on queued trigger history rows with the repository trigger_id, found through
    /// the staging row each history row points to. It must run after the triggers exist and the
    /// staging trigger_id is set; rows whose trigger cannot be joined keep a NULL row_id.
    /// </summary>
    public string UpdateTriggersRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // The filter on [table] = 'triggers' keeps history rows queued for other object kinds from
        // being matched, since tmp_table_row_id is only unique within its own staging table.
        return $@"
        UPDATE tc
            SET tc.row_id = tr.trigger_id
        FROM 
            tmp_changes_history tc
        INNER JOIN tmp_import_triggers itr ON
            tc.tmp_table_row_id = itr.id
        INNER JOIN [tables] t ON
            itr.[table_id] = t.[table_id]
        INNER JOIN [triggers] tr ON
            itr.[trigger_id] = tr.[trigger_id]
        WHERE
                tc.[table] = 'triggers'
            AND	itr.[update_id] = {updateIdParam}
            AND itr.[database_id] = {databaseIdParam}
        ";
    }
}
