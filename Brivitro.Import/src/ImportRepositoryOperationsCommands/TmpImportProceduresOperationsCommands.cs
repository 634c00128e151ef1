/*
 * Builds T-SQL batch text that moves staged procedure rows from tmp_import_procedures into
 * procedures for one documentation (database_id) and one import run (update_id), and logs what
 * changed. Each SqlParameter is interpolated through its ToString, which gives its ParameterName,
 * so the caller must add the same parameters to the command that runs the text; inside EXEC
 * strings the parameter is instead concatenated into the dynamic statement at run time. The
 * statements share state through staging columns: procedure_id is filled by matching, sct_updated
 * and sct_inserted flag rows for change logging, and parent_id is resolved before being copied.
 * Ids must be resolved before the flag, update, insert and delete statements, which join on
 * procedure_id.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands;

/// <summary>
/// Holds no state: each method returns a new SQL string built from its arguments, with the table
/// names for procedures written into the text.
/// </summary>
public class TmpImportProceduresOperationsCommands : ITmpImportObjectsOperationsCommands
{
    /// <summary>
    /// Marks procedures whose staged row for this update has status 'D' as deleted, along with
    /// every parameters row of those procedures, stamping update_id and modified_by; exists_in_DBMS
    /// is cleared only on procedures.
    /// </summary>
    public string DeleteObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam)
    {
        // The temp table collects the ids once so both UPDATEs hit the same set, and it is dropped
        // at the end so the CREATE does not collide if the batch runs again on the same session.
        // Procedures already in status 'D' are left out, so an earlier deletion keeps its
        // update_id. Example: staged ids 5 and 6 both 'D', with 6 already 'D' in procedures, gives
        // the set {5}, and only 5 and its parameters are restamped.
        return $@"
        CREATE TABLE #procedures_to_delete (procedure_id INT PRIMARY KEY);

        INSERT INTO #procedures_to_delete
            SELECT DISTINCT 
                p.[procedure_id]
            FROM 
                [procedures] p
            INNER JOIN [tmp_import_procedures] [ip] ON
                p.[procedure_id] = [ip].[procedure_id]
            WHERE
                    [ip].[update_id] = {updateIdParam}
                AND [ip].[database_id] = {databaseIdParam}
                AND [ip].[status] = 'D'
                AND [p].[status] != 'D';  -- change status for not yet deleted procedures to avoid duplicated entries

        UPDATE p
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                exists_in_DBMS = 0,
                [modified_by] = {modifiedByParam}
            FROM 
                [procedures] p
            INNER JOIN #procedures_to_delete pd ON
                p.[procedure_id] = pd.[procedure_id]

        UPDATE par
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] = {modifiedByParam}
            FROM 
                [parameters] par
            INNER JOIN #procedures_to_delete pd ON
                par.[procedure_id] = pd.[procedure_id]

        DROP TABLE #procedures_to_delete
        ";
    }

    /// <summary>
    /// Inserts staged rows that have no existing procedures row, skipping staged deletions; status
    /// and update_id come from the staged row and exists_in_DBMS starts at 1. synchronization_date
    /// falls back to GETDATE() when the server time parameter's value is NULL. The two
    /// CustomFieldsStatementGenerator calls supply the target column list and the [ip] values, and
    /// the INSERT relies on them matching in count and order.
    /// </summary>
    public string InsertObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter modifiedByParam, SqlParameter createdByParam, SqlParameter serverTimeParam)
    {
        // The RIGHT JOIN with p.procedure_id IS NULL keeps staged rows whose procedure_id is NULL
        // or points to no procedure. description_search is the lowercased description_plain.
        return $@"
        INSERT INTO [procedures]
        (
            [name],
            [schema],
            [title],
            [database_id],
            [description],
            [description_plain],
            [description_search],
            [description_source],
            [definition],
            [definition_checksum],
            [definition_parser_version],
            [definition_parser_sql_dialect],
            [language],
            [object_type],
            [subtype],
            [function_type],
            [dbms_creation_date],
            [dbms_last_modification_date],
            [status],
            [update_id],
            [created_by], 
            [modified_by],
            [exists_in_DBMS],
            synchronization_date,
            synchronized_by,
            [external_id],
            [linked_source_id],
            {CustomFieldsStatementGenerator.GetInsertFields(null)}
        )
        SELECT 
            [ip].[name],
            [ip].[schema],
            [ip].[title],
            {databaseIdParam},
            [ip].[description],
            [ip].[description_plain], 
            LOWER([ip].[description_plain]),
            [ip].[description_source],
            [ip].[definition], 
            [ip].[definition_checksum],
            [ip].[definition_parser_version],
            [ip].[definition_parser_sql_dialect],
            [ip].[language],
            [ip].[object_type], 
            [ip].[subtype], 
            [ip].[function_type],
            [ip].[dbms_creation_date],
            [ip].[dbms_last_modification_date], 
            [ip].[status], 
            [ip].[update_id],
            {createdByParam},
            {modifiedByParam},
            1,
            COALESCE({serverTimeParam}, GETDATE()),
            suser_sname(),
            [ip].[external_id],
            [ip].[linked_source_id],
            {CustomFieldsStatementGenerator.GetInsertFields("[ip]")}
        FROM 
            [procedures] p
        RIGHT JOIN [tmp_import_procedures] [ip] ON
            p.[procedure_id] = [ip].[procedure_id]
        WHERE 
                [ip].[update_id] = {updateIdParam}
            AND [ip].[database_id] = {databaseIdParam}
            AND [p].[procedure_id] IS NULL
            AND [ip].[status] != 'D';
        ";
    }

    /// <summary>
    /// Logs a 'DELETED' change for each procedure of this documentation whose status is 'D' and
    /// whose update_id is this update. It reads procedures rather than the staging table, so it
    /// only sees deletions after DeleteObjects has stamped them. valid_to is the server time when
    /// it runs.
    /// </summary>
    public string InsertObjectsChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Procedures deleted in an earlier update still carry that update's id, because
        // DeleteObjects skips rows already 'D'. Each deletion is therefore logged only by the run
        // that made it.
        return $@"
        INSERT INTO [procedures_changes]
        (
            [database_id],
            [procedure_id],
            [schema],
            [name],
            [external_id],
            [object_type],
            [definition],
            [function_type],
            [subtype],
            [operation],
            [dbms_last_modification_date],
            [valid_to],
            [update_id]
        )
        SELECT
            p.[database_id],
            p.[procedure_id],
            p.[schema],
            p.[name],
            p.[external_id],
            p.[object_type],
            p.[definition],
            p.[function_type],
            p.[subtype],
            'DELETED',
            p.[dbms_last_modification_date],
            GETDATE(),
            {updateIdParam}
        FROM
            [procedures] p
        WHERE
        -- insert tables that were deleted during current import
                p.[update_id] = {updateIdParam}
            AND p.[database_id] = {databaseIdParam}
            AND p.[status] = 'D';
        ";
    }

    /// <summary>
    /// Logs 'ADDED' changes for staged rows flagged sct_inserted. These flags come from
    /// UpdateSctFlags for re-added or user-created procedures, and from
    /// UpdateEmptyTmpObjectsObjectId for rows matched after InsertObjects. The INNER JOIN keeps
    /// only rows whose procedure_id now points to a procedure, so ids and inserts must be settled
    /// first.
    /// </summary>
    public string InsertObjectsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // RETURN ends the batch, so when this update's schema_updates row has type 'IMPORT' no
        // change is logged. If no schema_updates row exists for the update, the insert runs.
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
            INSERT INTO [procedures_changes]
            (
                [database_id],
                [procedure_id],
                [schema],
                [name],
                [external_id],
                [object_type],
                [definition],
                [function_type],
                [subtype],
                [operation],
                [dbms_last_modification_date],
                [valid_from],
                [update_id]
            )
            SELECT
                ipr.[database_id],
                ipr.[procedure_id],
                ipr.[schema],
                ipr.[name],
                ipr.[external_id],
                ipr.[object_type],
                ipr.[definition],
                ipr.[function_type],
                ipr.[subtype],
                'ADDED',
                ipr.[dbms_last_modification_date],
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_procedures] ipr
            INNER JOIN [procedures] p ON
                ipr.[procedure_id] = p.[procedure_id]
            WHERE
                    ipr.[update_id] = {updateIdParam}
                AND ipr.[database_id] = {databaseIdParam}
                AND ipr.[sct_inserted] = 1;
        END
        ";
    }

    /// <summary>
    /// Logs 'UPDATED' changes for rows flagged sct_updated. The before_ columns are read from
    /// procedures, so this must run before UpdateObjects overwrites object_type, definition,
    /// function_type and subtype; otherwise the before and after values would be the same.
    /// </summary>
    public string InsertObjectsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // There is no status filter here because UpdateSctFlags only sets sct_updated on staged
        // rows not 'D' that match an 'A' procedure.
        return $@"
        INSERT INTO [procedures_changes]
        (
            [database_id],
            [procedure_id],
            [schema],
            [name],
            [external_id],
            [object_type],
            [definition],
            [function_type],
            [subtype],
            [before_object_type],
            [before_definition],
            [before_function_type],
            [before_subtype],
            [operation],
            [dbms_last_modification_date],
            [valid_from],
            [update_id]
        )
        SELECT
            ipr.[database_id],
            ipr.[procedure_id],
            ipr.[schema],
            ipr.[name],
            ipr.[external_id],
            ipr.[object_type],
            ipr.[definition],
            ipr.[function_type],
            ipr.[subtype],
            p.[object_type],
            p.[definition],
            p.[function_type],
            p.[subtype],
            'UPDATED',
            ipr.[dbms_last_modification_date],
            GETDATE(),
            {updateIdParam}
        FROM
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
            ipr.[procedure_id] = p.[procedure_id]
        WHERE
                ipr.[update_id] = {updateIdParam}
            AND ipr.[database_id] = {databaseIdParam}
            AND ipr.[sct_updated] = 1
        ";
    }

    /// <summary>
    /// For each column listed in history_changes_columns whose procedures flag is 1, adds a
    /// tmp_changes_history row for each staged, non-deleted row where the staged value is non-empty
    /// and the current procedures value is NULL or empty. New procedures count too, since the RIGHT
    /// JOIN leaves their p columns NULL. row_id stays NULL until UpdateObjectRowIdTmpHistoryChanges
    /// fills it, and value_plain is filled only for the description column.
    /// </summary>
    public string InsertObjectsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam)
    {
        // The column name is concatenated in as an identifier, so every tracked name must be a
        // column of both tables. Because the comparison reads current procedures values, it must
        // run before UpdateObjects fills them. Example: for tracked column title, staged 'Sales'
        // against a procedures title of '' logs one row with value 'Sales'; against 'Orders' it
        // logs nothing.
        return $@"
        DECLARE @column_name VARCHAR(100), @is_tracked BIT;
        DECLARE column_name_cursor CURSOR FOR
        SELECT
            column_name,
            [procedures]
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
                    ''procedures'',
                    '''+@column_name+''',
                    ip.id,
                    null,
                    ip.'+@column_name+',
                    CASE 
                        WHEN '''+@column_name+''' = ''description''
                        THEN ip.description_plain
                        ELSE NULL
                    END,
                    '+{userIdParam}+',
                    '''+{productParam}+''',
                    '''+{productVersionParam}+''',
                    null
                FROM 
                    [procedures] p
            RIGHT JOIN [tmp_import_procedures] [ip] ON
                    p.[procedure_id] = [ip].[procedure_id]
                WHERE 
                        ip.[update_id] = '+{updateIdParam}+'
                    AND ip.[database_id] = '+{databaseIdParam}+'
                    AND ip.[status] != ''D''
                    AND 
                    (
                        (ip.'+@column_name+' IS NOT NULL 
                        AND DATALENGTH(ip.'+@column_name+') != 0
                        AND
                        (
                            p.'+@column_name+' IS NULL
                            OR DATALENGTH(p.'+@column_name+') = 0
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
    /// Uses the same two-pass matching as UpdateTmpObjectsObjectId, but also sets sct_inserted on
    /// every row it matches. Rows that still lack a procedure_id at this point are those
    /// InsertObjects has just added, so a match here marks them as new.
    /// </summary>
    public string UpdateEmptyTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // The external id pass runs first. The name and schema pass then takes only rows that are
        // still unmatched and have no external id, so a row whose external id found nothing does
        // not fall back to its name. COALESCE makes a NULL schema on both sides compare equal:
        // staged (name p1, schema NULL) matches a procedure (p1, NULL).
        return $@"
        --try to get procedure_id on external_id
        UPDATE 
            [tmp_import_procedures]
        SET
            [procedure_id] = p.[procedure_id],
            sct_inserted = 1 -- if procedure_id was NULL and now is NOT NULL, it means row was inserted
        FROM 
            [tmp_import_procedures] ipr 
        INNER JOIN [procedures] p ON
                ipr.[external_id] = p.[external_id]
            AND	ipr.[object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[procedure_id] IS NULL
            AND	ipr.update_id = {updateIdParam}
            AND ipr.database_id = {databaseIdParam};


        --try to get procedure_id on name and schema
        UPDATE 
            [tmp_import_procedures]
        SET
            [procedure_id] = p.[procedure_id],
            sct_inserted = 1 -- if procedure_id was NULL and now is NOT NULL, it means row was inserted
        FROM 
            [tmp_import_procedures] ipr 
        INNER JOIN [procedures] p ON
                ipr.[name] = p.[name]
            AND COALESCE(ipr.[schema], '') = COALESCE(p.[schema], '')
            AND	ipr.[object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[procedure_id] IS NULL
            AND ipr.[external_id] IS NULL -- update on name only if external_id is null
            AND	ipr.update_id = {updateIdParam}
            AND ipr.database_id = {databaseIdParam};
        ";
    }

    /// <summary>
    /// Points each history row at its procedure through the staged row it came from
    /// (tmp_table_row_id is the staged id). It only reaches rows whose procedure_id exists in
    /// procedures, so it must follow the inserts and id matching. The table filter keeps history
    /// rows logged for other tables, whose ids could coincide, out of the update.
    /// </summary>
    public string UpdateObjectRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        return $@"
        UPDATE tc
            SET tc.row_id = p.procedure_id
        FROM 
            tmp_changes_history tc
        INNER JOIN tmp_import_procedures [ip] ON
            tc.[tmp_table_row_id] = [ip].[id]
        INNER JOIN [procedures] p ON
            p.[procedure_id] = [ip].[procedure_id]
        WHERE
                tc.[table] = 'procedures'
            AND	[ip].[update_id] = {updateIdParam}
            AND [ip].[database_id] = {databaseIdParam};
        ";
    }

    /// <summary>
    /// Overwrites the DBMS-derived columns of matched procedures from the staged row and sets
    /// source to 'DBMS'. title, the three description columns and linked_source_id only take the
    /// staged value when the current one is NULL or empty, which keeps values already present.
    /// Example: title '' with staged 'Sales' becomes 'Sales'; title 'Orders' stays.
    /// </summary>
    public string UpdateObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter modifiedByParam, SqlParameter serverTimeParam, bool isCatalogImport = false)
    {
        // The WHERE excludes staged 'D' rows, so here exists_in_DBMS always becomes 1 and status
        // never becomes 'D'. An empty description_search is refilled from the lowercased staged
        // description_plain. synchronization_date falls back to GETDATE() when the server time
        // value is NULL.
        return $@"
        UPDATE p
        SET
                [name] = [ip].[name],
                [definition] = [ip].[definition],
                [definition_checksum] = [ip].[definition_checksum],
                [definition_parser_version] = [ip].[definition_parser_version],
                [definition_parser_sql_dialect] = [ip].[definition_parser_sql_dialect],
                [language] = [ip].[language],
                [dbms_last_modification_date] = [ip].[dbms_last_modification_date],
                [status] = [ip].[status],
                [title] = CASE
                            WHEN [p].[title] IS NULL
                                OR DATALENGTH([p].[title]) = 0
                            THEN [ip].[title]
                            ELSE [p].[title]
                        END,
                [description] = CASE
                                    WHEN p.[description] IS NULL
                                        OR DATALENGTH(p.[description]) = 0
                                    THEN [ip].[description]
                                    ELSE p.[description]
                                END,
                [description_plain] = CASE
                                        WHEN p.[description_plain] IS NULL
                                                OR DATALENGTH(p.[description_plain]) = 0
                                        THEN [ip].[description_plain]
                                        ELSE p.[description_plain]
                                    END,
                [description_search] = CASE
                                            WHEN p.[description_search] IS NULL
                                                OR DATALENGTH(p.[description_search]) = 0
                                            THEN LOWER([ip].[description_plain])
                                            ELSE p.[description_search]
                                        END,
                [description_source] = [ip].[description_source],
                [source] = 'DBMS',
                [subtype] = [ip].[subtype],
                [function_type] = [ip].[function_type],
                [update_id] = [ip].[update_id],
                [modified_by] = {modifiedByParam},
                [exists_in_DBMS] = CASE WHEN [ip].[status] = 'D' THEN 0 ELSE 1 END,
                [synchronization_date] = COALESCE({serverTimeParam}, GETDATE()),
                [synchronized_by] = suser_sname(),
                [external_id] = [ip].[external_id],			
                [linked_source_id] = CASE WHEN p.[linked_source_id] IS NULL THEN [ip].[linked_source_id] ELSE p.[linked_source_id] END,
                --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
                {CustomFieldsStatementGenerator.GetUpdateFields("[p]", "[ip]", isCatalogImport: false)}
        FROM 
            [procedures] p
        INNER JOIN [tmp_import_procedures] [ip] ON
            p.[procedure_id] = [ip].[procedure_id]
        WHERE
                [ip].[update_id] = {updateIdParam}
            AND [ip].[database_id] = {databaseIdParam}
            AND [ip].[status] != 'D';
        ";
    }

     /// <summary>
     /// For each distinct custom field name that is enabled for updates in this documentation and
     /// visible for procedures, copies the staged value over the procedures value of non-deleted
     /// matched rows, whatever the current value is. forbiddenCfName is left out; its quotes are
     /// doubled so it stays one literal, and a null name yields an empty literal.
     /// </summary>
     public string UpdateObjectsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam, string forbiddenCfName)
    {
        // Field names are concatenated into the EXEC text as column identifiers, so each must be a
        // column of both procedures and tmp_import_procedures. DISTINCT keeps a field that is
        // linked more than once from being copied twice.
        return $@"
        DECLARE @cf_name NVARCHAR(50);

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
                AND cf.procedure_visibility = 1
                AND cf.field_name <> '{forbiddenCfName?.Replace("'", "''")}';

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE p
            SET
                p.'+@cf_name+' = [ip].'+@cf_name+'
            FROM 
                [procedures] p
            INNER JOIN [tmp_import_procedures] [ip] ON
                p.[procedure_id] = [ip].[procedure_id]
            WHERE
                    [ip].[update_id] = '+{updateIdParam}+'
                AND [ip].[database_id] = '+{databaseIdParam}+'
                AND [ip].[status] != ''D'';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
    }

    /// <summary>
    /// Turns empty or whitespace-only external_id values into NULL, in the documentation's
    /// procedures and in this update's staged rows, so that the name-and-schema match, which only
    /// runs for NULL external_id, applies to them.
    /// </summary>
    public string UpdateObjectsEmptyExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Rows whose external_id is already NULL are not touched, since = '' is not true for NULL.
        // The first statement covers every procedure of the documentation, not only those in this
        // update.
        return $@"
        UPDATE
            [procedures]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND	[external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces

        UPDATE
            [tmp_import_procedures]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND [update_id] = {updateIdParam}
            AND	[external_id] = ''
        ";
    }

    /// <summary>
    /// Copies the resolved parent from staging to matched procedures, so it must follow
    /// UpdateTmpObjectsParentObject. A NULL staged parent_id makes the != test unknown, so the row
    /// is skipped and an unresolved parent never clears an existing one. A parent equal to the
    /// procedure's own id is skipped too. No status filter applies, so staged 'D' rows also get
    /// their parent copied.
    /// </summary>
    public string UpdateObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        return $@"
        UPDATE p
            SET parent_id = ipr.[parent_id],
                parent_object_type = ipr.[parent_object_type]
        FROM 
            [procedures] p
        INNER JOIN [tmp_import_procedures] ipr ON
            p.[procedure_id] = ipr.procedure_id
        WHERE
                ipr.[parent_id] != p.procedure_id -- to not set parent procedure as itself parent
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam}
        ";
    }

    /// <summary>
    /// Sets the change flags used by InsertObjectsChangesOnUpdate and InsertObjectsChangesOnInsert.
    /// It reads procedures' status and source, so it must run before UpdateObjects and
    /// DeleteObjects change them. The first pass needs status 'A' and source 'DBMS', the second
    /// status 'D', and the third source 'USER'. Because of these conditions, this method never sets
    /// both flags on one row.
    /// </summary>
    public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // ISNULL to '' treats NULL and an empty value as equal. Example: a definition of NULL in
        // procedures against '' in staging is not a change, but 'A' against 'B' sets sct_updated.
        return $@"
        -- procedure exists in both tmp_import_procedures and procedures, checking for properties changes
        UPDATE ipr
            SET sct_updated = 1
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
            ipr.[procedure_id] = p.[procedure_id]
        WHERE 
                ipr.[database_id] = {databaseIdParam} -- current documentation
            AND ipr.[update_id] = {updateIdParam} -- current update
            AND p.[status] = 'A' -- existing procedure
            AND ipr.[status] != 'D' -- ignore deleted reports in tmp_import_procedures
            AND p.[source] = 'DBMS' -- check only for procedures created through import
            AND 
            (
                    ISNULL(p.[object_type],'') <> ISNULL(ipr.[object_type],'')
                    OR ISNULL(p.[definition],'') <> ISNULL(ipr.[definition],'')
                    OR ISNULL(p.[function_type],'') <> ISNULL(ipr.[function_type],'')
                    OR ISNULL(p.[subtype],'') <> ISNULL(ipr.[subtype],'')
            );

        -- procedures exists in tmp_import_procedures but marked as deleted in procedures, hence marked as ADDED once again
        UPDATE ipr
            SET sct_inserted = 1
        FROM
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
            ipr.[procedure_id] = p.[procedure_id]
        WHERE 
                ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam}
            AND p.[status] = 'D' -- deleted in repo
            AND ipr.[status] = 'A' -- added in source


        -- procedures added in tmp_import_procedures but created manually in procedures, hence marked as ADDED
        UPDATE ipr
            SET sct_inserted = 1
        FROM
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
            ipr.[procedure_id] = p.[procedure_id]
        WHERE 
                ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam}
            AND p.[source] = 'USER' -- created by user
            AND ipr.[status] = 'A' -- added in source
        ";
    }

    /// <summary>
    /// Resolves procedure_id for staged rows that match procedures already present, using the same
    /// two passes as UpdateEmptyTmpObjectsObjectId but without setting a flag. Rows left NULL are
    /// the ones InsertObjects treats as new. Empty external ids must be nulled beforehand, or those
    /// rows skip the name pass.
    /// </summary>
    public string UpdateTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        return $@"
        --try to get procedure_id on external_id
        UPDATE 
            [tmp_import_procedures]
        SET
            [procedure_id] = p.[procedure_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
                ipr.[external_id] = p.[external_id]
            AND	ipr.[object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[procedure_id] IS NULL
            AND	ipr.update_id = {updateIdParam}
            AND ipr.database_id = {databaseIdParam};


        --try to get procedure_id on name and schema
        UPDATE 
            [tmp_import_procedures]
        SET
            [procedure_id] = p.[procedure_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
                ipr.[name] = p.[name]
            AND COALESCE(ipr.[schema], '') = COALESCE(p.[schema], '')
            AND	ipr.[object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[procedure_id] IS NULL
            AND ipr.[external_id] IS NULL -- update on name only if external_id is null
            AND	ipr.update_id = {updateIdParam}
            AND ipr.database_id = {databaseIdParam};
        ";
    }

    /// <summary>
    /// Resolves parent_id in six passes: tables, then procedures, then reports, each by external id
    /// first and then by name and schema. Every pass touches only rows whose parent_id is still
    /// NULL, so the first match in this order wins. The candidate's object_type must equal
    /// parent_object_type, which is what tells ids from the different tables apart.
    /// </summary>
    public string UpdateTmpObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // Schemas are compared with plain =, unlike the COALESCE used for procedure matching, so a
        // NULL parent_object_schema never matches by name. Example: a parent external id that
        // matches both a table and a procedure of the same object_type gets the table's id,
        // because tables are searched first.
        return $@"
        -- look for parent_id on external_id in tables
        UPDATE ipr
            SET ipr.[parent_id] = t.[table_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [tables] t ON
                ipr.[parent_object_external_id] = t.[external_id]
            AND	ipr.[parent_object_type] = t.[object_type]
            AND ipr.[database_id] = t.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};


        -- look for parent_id on name and schema in tables
        UPDATE ipr
            SET ipr.[parent_id] = t.[table_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [tables] t ON
                ipr.[parent_object_name] = t.[name]
            AND ipr.[parent_object_schema] = t.[schema]
            AND	ipr.[parent_object_type] = t.[object_type]
            AND ipr.[database_id] = t.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND ipr.[parent_object_external_id] IS NULL -- look for parent on name only if external_id is null
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in procedures
        UPDATE ipr
            SET ipr.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
                ipr.[parent_object_external_id] = p.[external_id]
            AND	ipr.[parent_object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};


        -- look for parent_id on name and schema in procedures
        UPDATE ipr
            SET ipr.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [procedures] p ON
                ipr.[parent_object_name] = p.[name]
            AND ipr.[parent_object_schema] = p.[schema]
            AND	ipr.[parent_object_type] = p.[object_type]
            AND ipr.[database_id] = p.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND ipr.[parent_object_external_id] IS NULL -- look for parent on name only if external_id is null
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in reports
        UPDATE ipr
            SET ipr.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [reports] r ON
                ipr.[parent_object_external_id] = r.[external_id]
            AND	ipr.[parent_object_type] = r.[object_type]
            AND ipr.[database_id] = r.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};

            
        -- look for parent_id on name and schema in reports
        UPDATE ipr
            SET ipr.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_procedures] ipr
        INNER JOIN [reports] r ON
                ipr.[parent_object_name] = r.[name]
            AND ipr.[parent_object_schema] = r.[schema]
            AND	ipr.[parent_object_type] = r.[object_type]
            AND ipr.[database_id] = r.[database_id]
        WHERE
                ipr.[parent_id] IS NULL
            AND ipr.[parent_object_external_id] IS NULL -- look for parent on name only if external_id is null
            AND	ipr.[database_id] = {databaseIdParam}
            AND ipr.[update_id] = {updateIdParam};
        ";
    }
}
