/*
 * Builds T-SQL batch texts that merge staged report rows from tmp_import_reports into reports,
 * columns and parameters for one documentation (database_id) and one import run (update_id), and
 * that log the changes in reports_changes and tmp_changes_history. Each SqlParameter is
 * interpolated with its ToString(), which yields its ParameterName, so the caller must attach the
 * same parameters to the command that runs the text. The batches pass state through staging
 * columns: report_id, the sct_inserted and sct_updated flags, and parent_id. They also stamp
 * update_id on repository rows. Matching must run before the flags are set, the change log,
 * UpdateObjects and InsertObjects, because those read report_id or compare the old repository
 * values.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;
using System;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    /// <summary>
    /// Works only on report objects, and holds no state. Every method returns a fresh SQL string
    /// built from its arguments, so the instance can be shared.
    /// </summary>
    public class TmpImportReportsOperationsCommands : ITmpImportObjectsOperationsCommands
    {
        /// <summary>
        /// Soft-deletes reports whose staged row has status 'D': it sets status 'D' on the report
        /// and on its columns and parameters, and stamps them with this update_id.
        /// </summary>
        public string DeleteObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam)
        {
            // The temporary table holds each report_id once. Because only reports not already 'D'
            // qualify, a report deleted in an earlier run keeps its old update_id and is not
            // picked up again by InsertObjectsChangesOnDeletionUpdate. Only the report row gets
            // exists_in_DBMS = 0. Its columns and parameters only change status, update_id and
            // modified_by.
            return $@"
        CREATE TABLE #reports_to_delete (report_id INT PRIMARY KEY);

        INSERT INTO #reports_to_delete
            SELECT DISTINCT -- distinct because we allow for multiple objects of same name
                r.[report_id]
            FROM 
                [reports] r
            INNER JOIN [tmp_import_reports] ir ON
                    r.[report_id] = ir.[report_id]
            WHERE
                    ir.[update_id] = {updateIdParam}
                AND ir.[database_id] = {databaseIdParam}
                AND r.[status] != 'D'  -- change status for not yet deleted reports to avoid duplicated entries
                AND ir.[status] = 'D';

        UPDATE r
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                exists_in_DBMS = 0,
                [modified_by] = {modifiedByParam}
            FROM 
                [reports] r
            INNER JOIN #reports_to_delete rd ON
                r.[report_id] = rd.[report_id]

        UPDATE c
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] = {modifiedByParam}
            FROM 
                [columns] c
            INNER JOIN #reports_to_delete rd ON
                c.[report_id] = rd.[report_id]
            
        UPDATE par
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] = {modifiedByParam}
            FROM 
                [parameters] par
            INNER JOIN #reports_to_delete rd ON
                par.[report_id] = rd.[report_id]

        DROP TABLE #reports_to_delete
        ";
        }

        /// <summary>
        /// Inserts the staged rows that no existing report was matched to. The RIGHT JOIN with
        /// r.report_id IS NULL keeps the staged rows left without a report_id, so the matching step
        /// must run first, or existing reports would be inserted again.
        /// </summary>
        public string InsertObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam, SqlParameter createdByParam, SqlParameter serverTimeParam)
        {
            // The custom field list is generated twice, once bare for the target columns and once
            // with the "ir" alias for the values, so the two lists line up by position.
            // description_search is the lower-cased plain description, and language falls back to
            // 'SQL'. synchronization_date uses the passed server time, or GETDATE() when that
            // parameter's value is NULL. Staged rows are not given the new ids here;
            // UpdateEmptyTmpObjectsObjectId does that afterwards.
            return $@"
        INSERT INTO [reports]
        (
            [name],
            [schema],
            [database_id],
            [description],
            [description_plain],
            [description_search],
            [description_source],
            [definition],
            [language],
            [object_type],
            [subtype],
            [external_id],
            [folder_external_id],
            [url],
            [embed_url],
            [dbms_creation_date],
            [dbms_last_modification_date],
            [status],
            [update_id],
            [created_by], 
            [modified_by],
            [title],
            [exists_in_DBMS],
            synchronization_date,
            synchronized_by,
            {CustomFieldsStatementGenerator.GetInsertFields()}
        )
        SELECT 
            ir.[name],
            ir.[schema],
            {databaseIdParam},
            ir.[description],
            ir.[description_plain], 
            LOWER(ir.[description_plain]),
            ir.[description_source],
            ir.[definition], 
            COALESCE (ir.[language], 'SQL'),
            ir.[object_type], 
            ir.[subtype], 
            ir.[external_id],
            ir.[folder_external_id],
            ir.[url],
            ir.[embed_url],
            ir.[dbms_creation_date],
            ir.[dbms_last_modification_date], 
            ir.[status], 
            ir.[update_id],
            {createdByParam},
            {modifiedByParam},
            ir.[title],
            1,
            COALESCE({serverTimeParam}, GETDATE()),
            suser_sname(),
            {CustomFieldsStatementGenerator.GetInsertFields("ir")}
        FROM 
            [reports] r
        RIGHT JOIN [tmp_import_reports] ir ON
            r.[report_id] = ir.[report_id]
        WHERE 
                ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
            AND r.[report_id] IS NULL
            AND ir.[status] != 'D';
            ";
        }

        /// <summary>
        /// Logs a 'DELETED' change for each report of this documentation that has status 'D' and
        /// carries the current update_id. Within this class only DeleteObjects writes that
        /// combination, so this must run after it.
        /// </summary>
        public string InsertObjectsChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Values come from the repository row as DeleteObjects left it, and valid_to marks
            // when the report stopped existing. A report deleted in an earlier run keeps its older
            // update_id and is not logged again.
            return $@"
        INSERT INTO [reports_changes]
        (
            [report_id],
            [database_id],
            [schema],
            [name],
            [external_id],
            [folder_external_id],
            [url],
            [embed_url],
            [object_type],
            [subtype],
            [definition],
            [dbms_last_modification_date],
            [operation],
            [valid_to],
            [update_id]
        )
        SELECT
            r.[report_id],
            r.[database_id],
            r.[schema],
            r.[name],
            r.[external_id],
            r.[folder_external_id],
            r.[url],
            r.[embed_url],
            r.[object_type],
            r.[subtype],
            r.[definition],
            r.[dbms_last_modification_date],
            'DELETED',
            GETDATE(),
            {updateIdParam}
        FROM
            [reports] r
        WHERE
        -- insert reports that were deleted during current import
                r.[update_id] = {updateIdParam}
            AND r.[database_id] = {databaseIdParam}
            AND r.[status] = 'D';
        ";
        }

        /// <summary>
        /// Logs 'ADDED' changes for staged rows flagged sct_inserted. The flag is set on re-added
        /// or manually created reports by UpdateSctFlags, and on newly inserted ones by
        /// UpdateEmptyTmpObjectsObjectId.
        /// </summary>
        public string InsertObjectsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // When schema_updates records this update as type 'IMPORT', RETURN ends the batch
            // before anything is logged. The INNER JOIN on reports needs the staged report_id to
            // be filled, so for new reports this must run after InsertObjects and
            // UpdateEmptyTmpObjectsObjectId.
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
            INSERT INTO [reports_changes]
            (
                [report_id],
                [database_id],
                [schema],
                [name],
                [external_id],
                [folder_external_id],
                [url],
                [embed_url],
                [object_type],
                [subtype],
                [definition],
                [dbms_last_modification_date],
                [operation],
                [valid_from],
                [update_id]
            )
            SELECT
                ir.[report_id],
                ir.[database_id],
                ir.[schema],
                ir.[name],
                ir.[external_id],
                ir.[folder_external_id],
                ir.[url],
                ir.[embed_url],
                ir.[object_type],
                ir.[subtype],
                ir.[definition],
                ir.[dbms_last_modification_date],
                'ADDED',
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_reports] ir
            INNER JOIN [reports] r ON
                ir.[report_id] = r.[report_id]
            WHERE
                    ir.[update_id] = {updateIdParam}
                AND ir.[database_id] = {databaseIdParam}
                AND ir.[sct_inserted] = 1;
        END
        ";
        }

        /// <summary>
        /// Logs 'UPDATED' changes for staged rows flagged sct_updated. The new values come from
        /// staging and the before_* values from reports.
        /// </summary>
        public string InsertObjectsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The before_* columns read the repository row as it stands when the batch runs, so
            // this must precede UpdateObjects. Running it afterwards would write the new values
            // into both sets of columns.
            return $@"
        INSERT INTO [reports_changes]
        (
            [report_id],
            [database_id],
            [schema],
            [name],
            [external_id],
            [folder_external_id],
            [url],
            [embed_url],
            [object_type],
            [subtype],
            [definition],
            [before_schema],
            [before_name],
            [before_external_id],
            [before_folder_external_id],
            [before_url],
            [before_embed_url],
            [before_object_type],
            [before_subtype],
            [before_definition],
            [dbms_last_modification_date],
            [operation],
            [valid_from],
            [update_id]
        )
        SELECT
            ir.[report_id],
            ir.[database_id],
            ir.[schema],
            ir.[name],
            ir.[external_id],
            ir.[folder_external_id],
            ir.[url],
            ir.[embed_url],
            ir.[object_type],
            ir.[subtype],
            ir.[definition],
            r.[schema],
            r.[name],
            r.[external_id],
            r.[folder_external_id],
            r.[url],
            r.[embed_url],
            r.[object_type],
            r.[subtype],
            r.[definition],
            ir.[dbms_last_modification_date],
            'UPDATED',
            GETDATE(),
            {updateIdParam}
        FROM
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
            ir.[report_id] = r.[report_id]
        WHERE
                ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
            AND ir.[sct_updated] = 1;
        ";
        }

        /// <summary>
        /// Records first-time values for each tracked report column into tmp_changes_history: a
        /// non-empty staged value where the repository value is NULL or empty, or where no report
        /// exists yet.
        /// </summary>
        public string InsertObjectsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam)
        {
            // The cursor walks history_changes_columns and keeps the names whose reports flag is
            // 1. For each one, EXEC runs a statement built at run time with the column name
            // spliced into it, so the names must be valid reports and tmp_import_reports columns.
            // Parameter values are concatenated into that text, and product and version are
            // wrapped in doubled quotes. Because of the RIGHT JOIN, a staged report with no
            // repository row has every r column NULL and qualifies. For example, with staged
            // description 'Sales', a NULL repository value gives a row, while 'Old' gives none.
            // row_id stays NULL until UpdateObjectRowIdTmpHistoryChanges fills it.
            return $@"
        DECLARE @column_name VARCHAR(100), @is_tracked BIT;
        DECLARE column_name_cursor CURSOR FOR
        SELECT
            column_name,
            reports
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
                    ''reports'',
                    '''+@column_name+''',
                    ir.id,
                    null,
                    ir.'+@column_name+',
                    null,
                    '+{userIdParam}+',
                    '''+{productParam}+''',
                    '''+{productVersionParam}+''',
                    null
                FROM 
                    [reports] r
                RIGHT JOIN [tmp_import_reports] ir ON
                        r.[report_id] = ir.[report_id]
                WHERE 
                        ir.[update_id] = '+{updateIdParam}+'
                    AND ir.[database_id] = '+{databaseIdParam}+'
                    AND ir.[status] != ''D''
                    AND 
                    (
                        (ir.'+@column_name+' IS NOT NULL 
                        AND DATALENGTH(ir.'+@column_name+') != 0
                        AND
                        (
                            r.'+@column_name+' IS NULL 
                            OR DATALENGTH(r.'+@column_name+') = 0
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
        /// Same two matching passes as UpdateTmpObjectsObjectId, but each matched row is also
        /// flagged sct_inserted. Run after InsertObjects, the only staged rows still missing a
        /// report_id are those just inserted, so the flag marks exactly the new reports for
        /// InsertObjectsChangesOnInsert.
        /// </summary>
        public string UpdateEmptyTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The first pass matches on external_id, object_type and database_id. The second uses
            // name and schema only for rows without an external_id, and COALESCE lets a NULL
            // schema match a NULL schema. Rows already matched by the first pass are excluded by
            // the report_id IS NULL filter.
            return $@"
        --try to get report_id on external_id
        UPDATE 
            [tmp_import_reports]
        SET
            [report_id] = r.[report_id],
            [sct_inserted] = 1 -- if report_id was NULL and now is NOT NULL, it means row was inserted
        FROM 
            [tmp_import_reports] ir 
        INNER JOIN [reports] r ON
                ir.[external_id] = r.[external_id]
            AND	ir.[object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[report_id] IS NULL
            AND	ir.update_id = {updateIdParam}
            AND ir.database_id = {databaseIdParam};


        --try to get report_id on name and schema
        UPDATE 
            [tmp_import_reports]
        SET
            [report_id] = r.report_id,
            [sct_inserted] = 1 -- if report_id was NULL and now is NOT NULL, it means row was inserted
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
                ir.[name] = r.[name]
            AND COALESCE(ir.[schema], '') = COALESCE(r.[schema], '')
            AND	ir.[object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[report_id] IS NULL
            AND ir.[external_id] IS NULL -- update on name only if external_id is null
            AND	ir.update_id = {updateIdParam}
            AND ir.database_id = {databaseIdParam};
        ";
        }

        /// <summary>
        /// Fills row_id in the tmp_changes_history rows for table 'reports' with the report_id now
        /// resolved for their staged row (tmp_table_row_id = tmp_import_reports.id).
        /// </summary>
        public string UpdateObjectRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The join to reports limits this to staged rows whose report_id names an existing
            // report. For new reports it must therefore run after InsertObjects and
            // UpdateEmptyTmpObjectsObjectId, or their history rows keep a NULL row_id.
            return $@"
        UPDATE tc
            SET tc.row_id = r.report_id
        FROM 
            tmp_changes_history tc
        INNER JOIN tmp_import_reports ir ON
            tc.tmp_table_row_id = ir.id
        INNER JOIN [reports] r ON
            r.[report_id] = ir.[report_id]
        WHERE
                tc.[table] = 'reports'
            AND	ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
        ";

        }

        /// <summary>
        /// Overwrites source-owned fields of each matched, non-deleted report with the staged
        /// values, keeping user-entered documentation where it exists.
        /// </summary>
        public string UpdateObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam, SqlParameter serverTimeParam,
            bool isCatalogImport = false)
        {
            // The description columns keep the repository value unless it is NULL or zero-length.
            // For example, repository '' and staged 'X' give 'X', while repository 'Mine' stays
            // 'Mine'. title is never taken from staging; an empty title only becomes NULL. Setting
            // source to 'DBMS' and status from staging changes what UpdateSctFlags compares, so
            // the flags must be set before this runs.
            return $@"
        UPDATE r
        SET
                [name] = ir.[name],
                [schema] = ir.[schema],
                [definition] = ir.[definition],
                [language] = COALESCE (ir.[language], 'SQL'),
                [dbms_last_modification_date] = ir.[dbms_last_modification_date],
                [status] = ir.[status],
                [title] = CASE
                            WHEN r.[title] IS NULL
                                OR DATALENGTH(r.[title]) = 0
                            THEN NULL
                            ELSE r.[title]
                        END,
                [description] = CASE
                                    WHEN r.[description] IS NULL
                                        OR DATALENGTH(r.[description]) = 0
                                    THEN ir.[description]
                                    ELSE r.[description]
                                END,
                [description_plain] = CASE
                                        WHEN r.[description_plain] IS NULL
                                                OR DATALENGTH(r.[description_plain]) = 0
                                        THEN ir.[description_plain]
                                        ELSE r.[description_plain]
                                    END,
                [description_search] = CASE
                                            WHEN r.[description_search] IS NULL
                                                OR DATALENGTH(r.[description_search]) = 0
                                            THEN LOWER(ir.[description_plain])
                                            ELSE r.[description_search]
                                        END,
                [description_source] = ir.[description_source],
                [external_id] = ir.[external_id],
                [folder_external_id] = ir.[folder_external_id],
                [url] = ir.[url],
                [embed_url] = ir.[embed_url],
                [source] = 'DBMS',
                [subtype] = ir.[subtype],
                [update_id] = ir.[update_id],
                [modified_by] = {modifiedByParam},
                [exists_in_DBMS] = CASE WHEN ir.[status] = 'D' THEN 0 ELSE 1 END,
                [synchronization_date] = COALESCE({serverTimeParam}, GETDATE()),
                [synchronized_by] = suser_sname(),
                --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
                {CustomFieldsStatementGenerator.GetUpdateFields("[r]", "[ir]", false)}
        FROM 
            [reports] r
        INNER JOIN [tmp_import_reports] ir ON
            r.[report_id] = ir.[report_id]
        WHERE
                ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
            AND ir.[status] != 'D';
        ";
        }

        /// <summary>
        /// Copies the staged values of custom fields into reports. Only fields enabled for this
        /// documentation with update_values = 1 and visible on reports are copied, and
        /// forbiddenCfName is excluded.
        /// </summary>
        public string UpdateObjectsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam, string forbiddenCfName)
        {
            // Single quotes in forbiddenCfName are doubled so the name stays inside its SQL string
            // literal. Each field name from the cursor becomes a column name in a dynamically
            // executed UPDATE, so the column must exist in both tables. The update_id and
            // database_id values are concatenated into that text, and rows with staged status 'D'
            // are skipped.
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
                AND cf.report_visibility = 1
                AND cf.field_name <> '{forbiddenCfName?.Replace("'", "''")}';

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE r
            SET
                r.'+@cf_name+' = ir.'+@cf_name+'
            FROM 
                [reports] r
            INNER JOIN [tmp_import_reports] ir ON
                r.[report_id] = ir.[report_id]
            WHERE
                    ir.[update_id] = '+{updateIdParam}+'
                AND ir.[database_id] = '+{databaseIdParam}+'
                AND ir.[status] != ''D'';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
        }

        /// <summary>
        /// Clears blank external_ids across the whole documentation, not only rows from this
        /// update, and in this update's staged rows, so that the name match applies to them.
        /// Because trailing spaces are ignored in the comparison, '' also matches values made only
        /// of spaces.
        /// </summary>
        public string UpdateObjectsEmptyExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Both statements must run before the report_id matching passes, because only staged
            // rows whose external_id is NULL qualify for the name-and-schema pass. Once cleared,
            // repository rows also drop out of the external_id join, since NULL never equals NULL.
            return $@"
        UPDATE
            [reports]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND	[external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces

        UPDATE
            [tmp_import_reports]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND [update_id] = {updateIdParam}
            AND	[external_id] = ''
        ";
        }

        /// <summary>
        /// Copies the parent resolved by UpdateTmpObjectsParentObject onto the matched reports, so
        /// it must run after that method and after report_id matching.
        /// </summary>
        public string UpdateObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // When the staged parent_id is NULL, the != comparison is unknown and the row is not
            // updated, so the report keeps any parent it already had. The filter does not look at
            // status, so staged rows marked 'D' are included.
            return $@"
        UPDATE r
            SET parent_id = ir.[parent_id],
                parent_object_type = ir.[parent_object_type]
        FROM 
            [reports] r
        INNER JOIN [tmp_import_reports] ir ON
            r.[report_id] = ir.[report_id]
        WHERE
                ir.[parent_id] != r.[report_id] -- to not set parent report as itself parent
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam}
        ";
        }

        /// <summary>
        /// Sets the change flags on matched staged rows; these flags drive
        /// InsertObjectsChangesOnUpdate and InsertObjectsChangesOnInsert. Because it compares
        /// repository and staged values, it must run after report_id matching and before
        /// UpdateObjects overwrites them.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // ISNULL(x, '') makes NULL and '' count as equal. For example, repository url NULL and
            // staged url '' does not flag, but name 'A' against 'B' does. Description and
            // external_id are not compared, so changes to them alone set no flag. The second and
            // third statements flag reports coming back after deletion, and manually created
            // ('USER') reports, as inserts.
            return $@"
        -- report exists in both tmp_import_reports and reports, checking for properties changes
        UPDATE ir
            SET sct_updated = 1
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
            ir.[report_id] = r.[report_id]
        WHERE 
                ir.[database_id] = {databaseIdParam} -- current documentation
            AND ir.[update_id] = {updateIdParam} -- current update
            AND r.[status] = 'A' -- existing reports
            AND ir.[status] != 'D' -- ignore deleted reports in tmp_import_reports
            AND r.[source] = 'DBMS' -- compare only imported reports
            AND
            (
                   ISNULL([r].[schema],'') <> ISNULL([ir].[schema], '')
                OR ISNULL([r].[name],'') <> ISNULL([ir].[name], '')
                OR ISNULL([r].[folder_external_id], '') <> ISNULL([ir].[folder_external_id], '')
                OR ISNULL([r].[url], '') <> ISNULL([ir].[url], '')
                OR ISNULL([r].[embed_url], '') <> ISNULL([ir].[embed_url], '')
                OR ISNULL([r].[subtype],'') <> ISNULL([ir].[subtype],'')
                OR ISNULL([r].[definition],'') <> ISNULL([ir].[definition],'')
            );

        -- report exists in tmp_import_reports but marked as deleted in reports, hence marked as ADDED once again
        UPDATE ir
            SET sct_inserted = 1
        FROM
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
            ir.[report_id] = r.[report_id]
        WHERE 
                ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam}
            AND r.[status] = 'D' -- deleted in repo
            AND ir.[status] = 'A' -- added in source


        -- reports added in tmp_import_reports but created manually in reports, hence marked as ADDED
        UPDATE ir
            SET sct_inserted = 1
        FROM
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
            ir.[report_id] = r.[report_id]
        WHERE 
                ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam}
            AND r.[source] = 'USER' -- created manually in repo
            AND ir.[status] = 'A' -- added in source
        ";
        }

        /// <summary>
        /// Links staged rows to existing reports by setting report_id without flagging them.
        /// InsertObjects then skips these rows, and the update, flag and change-log batches can
        /// join on report_id.
        /// </summary>
        public string UpdateTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The first pass matches on external_id, object_type and database_id. The
            // name-and-schema pass runs only for rows that are still unmatched and have a NULL
            // external_id, so a row with an unknown external_id becomes a new report instead of
            // matching by name. COALESCE makes NULL schemas equal.
            return $@"
        --try to get report_id on external_id
        UPDATE 
            [tmp_import_reports]
        SET
            [report_id] = r.[report_id]
        FROM 
            [tmp_import_reports] ir 
        INNER JOIN [reports] r ON
                ir.[external_id] = r.[external_id]
            AND	ir.[object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[report_id] IS NULL
            AND	ir.update_id = {updateIdParam}
            AND ir.database_id = {databaseIdParam};


        --try to get report_id on name and schema
        UPDATE 
            [tmp_import_reports]
        SET
            [report_id] = r.report_id
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
                ir.[name] = r.[name]
            AND COALESCE(ir.[schema], '') = COALESCE(r.[schema], '')
            AND	ir.[object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[report_id] IS NULL
            AND ir.[external_id] IS NULL -- run this update only if external_id is null
            AND	ir.update_id = {updateIdParam}
            AND ir.database_id = {databaseIdParam};
        ";
        }

        /// <summary>
        /// Resolves each staged report's parent_id from the parent_object_* columns. The passes run
        /// in a fixed order: tables by name, procedures by external_id, procedures by name, reports
        /// by external_id, reports by name.
        /// </summary>
        public string UpdateTmpObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Each pass only touches rows whose parent_id is still NULL, so the first pass that
            // matches wins and later passes cannot overwrite it. parent_object_type must equal the
            // target's object_type, which picks the right table. Name passes run only when
            // parent_object_external_id is NULL. Schema is compared with plain =, so a NULL parent
            // schema matches nothing here. Tables have no external_id pass.
            return $@"
        -- look for parent_id on name and schema in tables
        UPDATE ir
            SET ir.[parent_id] = t.[table_id]
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [tables] t ON
                ir.[parent_object_name] = t.[name]
            AND ir.[parent_object_schema] = t.[schema]
            AND	ir.[parent_object_type] = t.[object_type]
            AND ir.[database_id] = t.[database_id]
        WHERE
                ir.[parent_id] IS NULL
            AND ir.[parent_object_external_id] IS NULL -- check on name only if external_id is null
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in procedures
        UPDATE ir
            SET ir.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [procedures] p ON
                ir.[parent_object_external_id] = p.[external_id]
            AND	ir.[parent_object_type] = p.[object_type]
            AND ir.[database_id] = p.[database_id]
        WHERE
                ir.[parent_id] IS NULL
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam};


        -- look for parent_id on name and schema in procedures
        UPDATE ir
            SET ir.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [procedures] p ON
                ir.[parent_object_name] = p.[name]
            AND ir.[parent_object_schema] = p.[schema]
            AND	ir.[parent_object_type] = p.[object_type]
            AND ir.[database_id] = p.[database_id]
        WHERE
                ir.[parent_id] IS NULL
            AND ir.[parent_object_external_id] IS NULL -- check on name only if external_id is null
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in reports
        UPDATE ir
            SET ir.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
                ir.[parent_object_external_id] = r.[external_id]
            AND	ir.[parent_object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[parent_id] IS NULL
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam};

            
        -- look for parent_id on name and schema in reports
        UPDATE ir
            SET ir.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_reports] ir
        INNER JOIN [reports] r ON
                ir.[parent_object_name] = r.[name]
            AND ir.[parent_object_schema] = r.[schema]
            AND	ir.[parent_object_type] = r.[object_type]
            AND ir.[database_id] = r.[database_id]
        WHERE
                ir.[parent_id] IS NULL
            AND ir.[parent_object_external_id] IS NULL -- check on name only if external_id is null
            AND	ir.[database_id] = {databaseIdParam}
            AND ir.[update_id] = {updateIdParam};
        ";
        }

    }
}
