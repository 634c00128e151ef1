/*
 * Generates the T-SQL batch texts for one import run that moves report parameters from the staging
 * table tmp_import_parameters into parameters and writes the matching change-log rows. Each method
 * only returns a string. Each interpolated SqlParameter renders as its ParameterName, so the
 * caller must attach the same parameters to the command that runs the text. The methods share
 * state only through database rows keyed by update_id and database_id, and most of them only touch
 * reports whose update_id is the current one. Their row dependencies set the order: resolve report
 * and parameter ids, set the sct flags, write the change logs, write parameters, then back-fill
 * ids.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    /// <summary>
    /// Holds no fields, so every method is a string builder and the class can be shared freely; the
    /// batches keep their work in the tables they join, not in the object.
    /// </summary>
    public class TmpImportReportsParametersOperationsCommands : ITmpImportParametersOperationsCommands
    {
        /// <summary>
        /// Soft-deletes DBMS-sourced parameters of reports stamped with this update when the
        /// staging rows for this update and database have no row with the same name and report_id.
        /// For example, if report 7 holds A and B and staging lists only A, then B gets status 'D'
        /// and this update_id.
        /// </summary>
        public string SoftDeleteParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam)
        {
            // The LEFT JOIN with the ipar.name IS NULL test keeps only parameters that have no
            // staging match. Rows with source 'USER' are never deleted here. Stamping update_id is
            // what lets InsertParametersChangesOnDeletionUpdate and
            // MergeObjectsChangesOnParametersChanged find these rows later.
            return $@"
        UPDATE par
        SET
            par.[status] = 'D',
            par.[update_id] = {updateIdParam},
            par.[modified_by] = {modifiedByParam}
        FROM
            parameters par
        INNER JOIN [reports] r ON
            par.[report_id] = r.[report_id]
        LEFT JOIN 
        (
        -- get tmp_import_columns for current import
            SELECT
                [name],
                [report_id],
                [database_id]
            FROM
                [tmp_import_parameters] ipar
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
        ) ipar ON
                par.[name] = ipar.[name]
            AND r.[report_id] = ipar.[report_id]
        WHERE
            ipar.name IS NULL
            AND par.[status] != 'D'  -- change status for not yet deleted parameters to avoid duplicated entries
            AND r.[update_id] = {updateIdParam}
            AND par.[source] = 'DBMS';
        ";
        }

        /// <summary>
        /// Adds a parameters row for each staging row of this update whose parameter_id points at
        /// no existing parameter, including rows where parameter_id is null. New rows start with
        /// status 'A' and temp_sync_status 0, and created_by and modified_by are both set to the
        /// same user.
        /// </summary>
        public string InsertParameters(SqlParameter databaseIdParam,
            SqlParameter updateIdParam,
            SqlParameter userParam)
        {
            // Name matches must already be resolved by UpdateTmpParametersObjectIdParameterId, or
            // existing parameters would be inserted a second time. The custom-field text spliced
            // into the column list and the one spliced into the SELECT (prefixed "ipar") must have
            // the same count and order. The staging parameter_id stays null after this runs, and
            // UpdateEmptyTmpParametersParameterId fills it in.
            return $@"
        INSERT INTO [parameters]
        (
            [report_id],
            [name],
            [ordinal_position],
            [parameter_mode],
            [description],
            [description_source],
            [datatype],
            [status],
            [temp_sync_status],
            [data_length],
            [update_id],
            [created_by], 
            [modified_by],
            {CustomFieldsStatementGenerator.GetInsertFields()}
        )
        SELECT
            r.report_id,
            ipar.name,
            ipar.ordinal_position,
            ipar.parameter_mode,
            ipar.description,
            ipar.description_source,
            ipar.datatype,
            'A',
            0,
            ipar.data_length,
            {updateIdParam},
            {userParam},
            {userParam},
            {CustomFieldsStatementGenerator.GetInsertFields("ipar")}
	FROM
		[tmp_import_parameters] ipar
	INNER JOIN [reports] r ON
		ipar.[report_id] = r.[report_id]
	LEFT JOIN [parameters] par ON
		ipar.[parameter_id] = par.[parameter_id]
	WHERE
			ipar.[update_id] = {updateIdParam}
		AND ipar.[database_id] = {databaseIdParam}
		AND	par.[parameter_id] IS NULL
		AND r.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Writes a 'DELETED' entry, with valid_to set to now, for every parameter that has status
        /// 'D' and carries this update_id. These are the rows SoftDeleteParameters marked, so it
        /// must run after SoftDeleteParameters. Unlike the insert and update logs, it has no
        /// first-import check.
        /// </summary>
        public string InsertParametersChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // database_id is read from reports, not from parameters, and the report must also
            // carry this update_id. A parameter deleted in an earlier update keeps its older
            // update_id, so it is not logged again.
            return $@"
        INSERT INTO [parameters_changes]
        (
            [database_id],
            [parameter_id],
            [report_id],
            [ordinal_position],
            [parameter_mode],
            [name],
            [datatype],
            [data_length],
            [operation],
            [valid_to],
            [update_id]
        )
        SELECT
            r.[database_id],
            par.[parameter_id],
            par.[report_id],
            par.[ordinal_position],
            par.[parameter_mode],
            par.[name],
            par.[datatype],
            par.[data_length],
            'DELETED',
            GETDATE(),
            {updateIdParam}
        FROM
            [parameters] par
        INNER JOIN [reports] r ON
            par.[report_id] = r.[report_id]
        WHERE
        -- insert parameters that were deleted during current import
                par.[update_id] = {updateIdParam}
            AND par.[status] = 'D'
            AND r.[database_id] = {databaseIdParam}
            AND r.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Logs an 'ADDED' entry for each staging row with sct_inserted = 1. When schema_updates
        /// marks this update as type 'IMPORT', RETURN ends the batch before any insert, so the
        /// first import produces no change log.
        /// </summary>
        public string InsertParametersChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The INNER JOIN to parameters means only staging rows whose parameter_id is already
            // resolved are logged. sct_inserted is set by UpdateSctFlags, for reappearing deleted
            // rows and for USER rows, and by UpdateEmptyTmpParametersParameterId, for rows newly
            // inserted.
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
            INSERT INTO [parameters_changes]
            (
                [database_id],
                [parameter_id],
                [report_id],
                [ordinal_position],
                [parameter_mode],
                [name],
                [datatype],
                [data_length],
                [operation],
                [valid_from],
                [update_id]
            )
            SELECT
                ipar.[database_id],
                ipar.[parameter_id],
                ipar.[report_id],
                ipar.[ordinal_position],
                ipar.[parameter_mode],
                ipar.[name],
                ipar.[datatype],
                ipar.[data_length],
                'ADDED',
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_parameters] ipar
            INNER JOIN [reports] r ON
                ipar.[report_id] = r.[report_id]
            INNER JOIN [parameters] par ON
                ipar.parameter_id = par.[parameter_id]
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
                AND ipar.[sct_inserted] = 1
                AND r.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Logs an 'UPDATED' entry for each staging row with sct_updated = 1. The new values come
        /// from staging and the before_ values come from the current parameters row. It is skipped
        /// for a first import, the same way as the insert log.
        /// </summary>
        public string InsertParametersChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Must run before UpdateParameters overwrites the parameters row, or the before_
            // columns would equal the new ones. Example: if datatype changes from int to bigint,
            // the entry holds datatype bigint and before_datatype int.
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
            INSERT INTO [parameters_changes]
            (
                [database_id],
                [parameter_id],
                [report_id],
                [ordinal_position],
                [parameter_mode],
                [name],
                [datatype],
                [data_length],
                [before_ordinal_position],
                [before_parameter_mode],
                [before_datatype],
                [before_data_length],
                [operation],
                [valid_from],
                [update_id]
            )
            SELECT
                ipar.[database_id],
                ipar.[parameter_id],
                ipar.[report_id],
                ipar.[ordinal_position],
                ipar.[parameter_mode],
                ipar.[name],
                ipar.[datatype],
                ipar.[data_length],
                par.[ordinal_position],
                par.[parameter_mode],
                par.[datatype],
                par.[data_length],
                'UPDATED',
                GETDATE(),
                {updateIdParam}
            FROM
                [tmp_import_parameters] ipar
            INNER JOIN [reports] r ON
                ipar.[report_id] = r.[report_id]
            INNER JOIN [parameters] par ON
                ipar.[parameter_id] = par.[parameter_id]
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
                AND ipar.[sct_updated] = 1
                AND r.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Records, per tracked column, the staging values that would fill a field that is
        /// currently empty. These go to tmp_changes_history with row_id null, and
        /// UpdateParameterRowIdTmpHistoryChanges fills row_id later through tmp_table_row_id.
        /// </summary>
        public string InsertParametersTmpHistoryChanges(SqlParameter databaseIdParam,
            SqlParameter updateIdParam,
            SqlParameter userIdParam,
            SqlParameter productParam,
            SqlParameter productVersionParam)
        {
            // The cursor walks history_changes_columns, and the BIT column named parameters says
            // whether each column is tracked for this table. Each tracked name is concatenated
            // into dynamic SQL, so it must exist in both tmp_import_parameters and parameters. The
            // product strings are wrapped in doubled quotes so they become literals inside the
            // EXEC text. A value is logged only when the staging value is non-null with non-zero
            // DATALENGTH and the stored value is null or empty; with no matching parameter, the
            // LEFT JOIN makes par null, which counts as empty. This method compares against
            // current parameters values, so it has to run before UpdateParameters fills them.
            return $@"
        DECLARE @column_name VARCHAR(100), @is_tracked BIT;
        DECLARE column_name_cursor CURSOR FOR
        SELECT
            column_name,
            [parameters]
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
                    ''parameters'',
                    '''+@column_name+''',
                    ipar.id,
                    null,
                    ipar.'+@column_name+',
                    null,
                    '+{userIdParam}+',
                    '''+{productParam}+''',
                    '''+{productVersionParam}+''',
                    null
                FROM 
                    [tmp_import_parameters] ipar
                INNER JOIN [reports] r ON
                    ipar.[report_id] = r.[report_id]
                LEFT JOIN [parameters] par ON
                    ipar.[parameter_id] = par.[parameter_id]
                WHERE 
                        ipar.[update_id] = '+{updateIdParam}+'
                    AND ipar.[database_id] = '+{databaseIdParam}+'
                    AND r.[status] != ''D''
                    AND r.[update_id] = '+{updateIdParam}+'
                    AND 
                    (
                        (ipar.'+@column_name+' IS NOT NULL 
                        AND DATALENGTH(ipar.'+@column_name+') != 0
                        AND 
                        (
                            par.'+@column_name+' IS NULL 
                            OR DATALENGTH(par.'+@column_name+') = 0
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
        /// Flags reports in reports_changes whose parameters changed in this update, and skips a
        /// first 'IMPORT' the same way the parameter logs do. Changed rows come from staging rows
        /// with either sct flag set and from parameters soft-deleted in this update. The deleted
        /// rows need SoftDeleteParameters to have run first.
        /// </summary>
        public string MergeObjectsChangesOnParametersChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The temp table is dropped before SELECT INTO, because SELECT INTO fails if the table
            // already exists in the session, and dropped again at the end. ROW_NUMBER keeps one
            // source row per report_id and update_id, because MERGE fails when several source rows
            // match one target row; for example, three changed parameters of report 7 become one
            // row. An unmatched report is inserted as 'UPDATED' with has_parameters_changes = 1,
            // while a matched one only gets the flag and keeps its operation. ISNULL(update_id, 0)
            // on both sides lets a null update_id match a null one.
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
            IF OBJECT_ID('tempdb..#temp_parameters_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_parameters_changes;

            -- Add rows for updated/inserted columns
            SELECT
                update_id,
                report_id,
                object_type,
                database_id,
                [object_name],
                object_schema,
                object_external_id
            INTO 
                #temp_parameters_changes
            FROM
                [tmp_import_parameters]
            WHERE
                    update_id = {updateIdParam}
                AND database_id = {databaseIdParam}
                AND report_id IS NOT NULL
                AND (sct_inserted = 1 OR sct_updated = 1);

            -- Add rows for deleted parameters
            INSERT INTO #temp_parameters_changes
            (
                update_id,
                report_id,
                object_type,
                database_id,
                [object_name],
                [object_schema],
                object_external_id
            )
            SELECT
                {updateIdParam},
                r.report_id,
                r.object_type,
                {databaseIdParam},
                r.[name],
                r.[schema],
                r.[external_id]
            FROM
                [parameters] par
            INNER JOIN [reports] r ON
                par.[report_id] = r.[report_id]
            WHERE
            -- insert parameters that were deleted during current import
                    par.[update_id] = {updateIdParam}
                AND par.[status] = 'D'
                AND r.[database_id] = {databaseIdParam}
                AND r.[update_id] = {updateIdParam};


            MERGE [reports_changes] AS [target]
            USING (SELECT * FROM (SELECT *, ROW_NUMBER() OVER (PARTITION BY report_id, update_id ORDER BY report_id) AS rn FROM #temp_parameters_changes) AS [t] WHERE [t].rn = 1) AS [source]
            ON 
                [target].[report_id] = [source].[report_id]
            AND ISNULL([target].[update_id], 0) = ISNULL([source].[update_id], 0)
            WHEN NOT MATCHED BY TARGET THEN
            INSERT
            (
                update_id,
                report_id,
                database_id,
                [schema],
                [name],
                [object_type],
                external_id,
                operation,
                has_parameters_changes
            )
            VALUES
            (
                source.update_id,
                source.report_id,
                source.database_id,
                source.[object_schema],
                source.[object_name],
                source.[object_type],
                source.[object_external_id],
                'UPDATED',
                1
            )
            WHEN MATCHED THEN
            UPDATE
            SET	
                has_parameters_changes = 1;
            

            IF OBJECT_ID('tempdb..#temp_parameters_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_parameters_changes;
        END;
        ";
        }

        /// <summary>
        /// Back-fills parameter_id by name and report_id for staging rows of this update that are
        /// still null, and sets sct_inserted on them. When this runs after InsertParameters, the
        /// only rows still null are those that UpdateTmpParametersObjectIdParameterId could not
        /// match, which now match the freshly inserted parameters. That is why they are flagged as
        /// inserted.
        /// </summary>
        public string UpdateEmptyTmpParametersParameterId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Unlike most queries here, this one does not filter reports by update_id. A staging
            // row whose report_id is null never joins, so it stays null and unflagged.
            return $@"
        UPDATE ipar
        SET 
            parameter_id = par.parameter_id,
            sct_inserted = 1
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
                ipar.[name] = par.[name]
            AND par.[report_id] = ipar.[report_id]
        WHERE 
                ipar.parameter_id IS NULL
            AND ipar.[database_id] = {databaseIdParam}
            AND ipar.[update_id] = {updateIdParam}
        ";
        }

        /// <summary>
        /// Copies custom-field values from staging into matched parameters rows. The fields are
        /// those enabled for this database with update_values = 1 and parameter_visibility = 1.
        /// </summary>
        public string UpdateParamatersCustomFields(SqlParameter databaseIdParam,
            SqlParameter updateIdParam)
        {
            // DISTINCT gives one pass per field name even if several documentation links name the
            // same field. Each name is concatenated into dynamic SQL as a column of both
            // parameters and tmp_import_parameters. The value is copied with no emptiness check,
            // so a null in staging overwrites the stored value. Only parameters joined by
            // parameter_id under a report stamped with this update are changed.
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
                AND cf.parameter_visibility = 1;

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE par
            SET
                par.'+@cf_name+' = ipar.'+@cf_name+'
            FROM 
                [parameters] par
            INNER JOIN [reports] r ON
                par.[report_id] = r.[report_id]
            INNER JOIN [tmp_import_parameters] ipar ON
                par.[parameter_id] = ipar.[parameter_id]
            WHERE 
                    ipar.[update_id] = '+{updateIdParam}+'
                AND ipar.[database_id] = '+{databaseIdParam}+'
                AND r.[update_id] = '+{updateIdParam}+';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
        }

        /// <summary>
        /// Fills the row_id that InsertParametersTmpHistoryChanges left null. It follows
        /// tmp_table_row_id to the staging row's id and then its parameter_id. For example, history
        /// tmp_table_row_id 55 goes to staging id 55 with parameter_id 900, so row_id becomes 900.
        /// </summary>
        public string UpdateParameterRowIdTmpHistoryChanges(SqlParameter databaseIdParam,
            SqlParameter updateIdParam)
        {
            // All three joins are INNER, so history rows whose staging parameter_id is still null
            // keep a null row_id. Running it after UpdateEmptyTmpParametersParameterId also covers
            // newly inserted parameters. The filter on table = 'parameters' leaves other tables'
            // history rows untouched.
            return $@"
        UPDATE tc
            SET tc.row_id = par.parameter_id
        FROM 
            tmp_changes_history tc
        INNER JOIN [tmp_import_parameters] ipar ON
            tc.[tmp_table_row_id] = ipar.[id]
        INNER JOIN [reports] r ON
            ipar.[report_id] = r.[report_id]
        INNER JOIN [parameters] par ON
            ipar.[parameter_id] = par.[parameter_id]
        WHERE
                tc.[table] = 'parameters'
            AND	ipar.[update_id] = {updateIdParam}
            AND ipar.[database_id] = {databaseIdParam}
            AND r.update_id = {updateIdParam}
        ";
        }

        /// <summary>
        /// Overwrites each matched parameter, under a report stamped with this update, with the
        /// staging values. It sets status back to 'A', which revives soft-deleted rows, and sets
        /// source to 'DBMS', so rows created by a user become import-owned.
        /// </summary>
        public string UpdateParameters(SqlParameter databaseIdParam,
            SqlParameter updateIdParam,
            SqlParameter userParam)
        {
            // description is kept unless it is null or empty. A stored 'Customer key' survives,
            // while an empty one takes the staging text. description_source is always replaced.
            // The custom-field assignments come from CustomFieldsStatementGenerator, using the
            // "par" and "ipar" aliases.
            return $@"
        UPDATE par
            SET
                [name] = ipar.[name],
                [datatype] = ipar.[datatype],
                [ordinal_position] = ipar.[ordinal_position],
                [parameter_mode] = ipar.[parameter_mode],
                [status] = 'A',
                [temp_sync_status] = 0,
                [data_length] = ipar.[data_length],
                [description] = CASE
                                    WHEN par.[description] IS NULL
                                        OR DATALENGTH(par.[description]) = 0
                                    THEN ipar.[description]
                                    ELSE par.[description]
                                END,
                [description_source] = ipar.[description_source],
                [source] = 'DBMS',
                [update_id] = {updateIdParam},
                [modified_by] = {userParam},
                --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
                {CustomFieldsStatementGenerator.GetUpdateFields("par", "ipar", false)}
        FROM 
            [parameters] par
        INNER JOIN [reports] r ON
            par.[report_id] = r.[report_id]
        INNER JOIN [tmp_import_parameters] ipar ON
            ipar.[parameter_id] IS NOT NULL
            AND par.[parameter_id] = ipar.[parameter_id]
        WHERE 
                ipar.[update_id] = {updateIdParam}
            AND ipar.[database_id] = {databaseIdParam}
            AND r.[update_id] = {updateIdParam};
        ";
        }


        /// <summary>
        /// Sets the sct flags that the change logs and MergeObjectsChangesOnParametersChanged read.
        /// parameter_id must already be resolved, because every statement joins on it. It only sets
        /// flags and never clears them. Within this method, sct_updated and sct_inserted can never
        /// both be set, because the status and source conditions do not overlap.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The first statement marks active DBMS rows whose ordinal_position, parameter_mode,
            // datatype or data_length differ. ISNULL(..., '') is used because NULL <> NULL is
            // never true, so a null on both sides compares equal, and a numeric column converts ''
            // to 0. The second statement treats a parameter stored as 'D' that is present again as
            // an insertion. The third does the same for a row created manually with source 'USER'.
            return $@"
        -- parameter exists in both tmp_import_parameters and parameters, checking for properties changes
        UPDATE ipar
            SET sct_updated = 1
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
            ipar.[parameter_id] = par.[parameter_id]
        WHERE 
                ipar.[database_id] = {databaseIdParam}
            AND ipar.[update_id] = {updateIdParam}
            AND par.[status] = 'A'
            AND par.[source] = 'DBMS' -- compare only imported columns
            AND
            (
                ISNULL([par].[ordinal_position],'') <> ISNULL(ipar.[ordinal_position],'')
                OR ISNULL([par].[parameter_mode],'') <> ISNULL(ipar.[parameter_mode],'')
                OR ISNULL([par].[datatype],'') <> ISNULL(ipar.[datatype],'')
                OR ISNULL([par].[data_length],'') <> ISNULL(ipar.[data_length],'')
            );

        -- parameter exists in tmp_import_parameters but marked as deleted in parameters, hence marked as inserted
        UPDATE ipar
            SET sct_inserted = 1
        FROM
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
            ipar.[parameter_id] = par.[parameter_id]
        WHERE 
                ipar.[database_id] = {databaseIdParam}
            AND ipar.[update_id] = {updateIdParam}
            AND par.[status] = 'D'

        -- parameters added in tmp_import_parameters but created manually in parameters, hence marked as ADDED
        UPDATE ipar
            SET sct_inserted = 1
        FROM
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
            ipar.[parameter_id] = par.[parameter_id]
        WHERE 
                ipar.[database_id] = {databaseIdParam}
            AND ipar.[update_id] = {updateIdParam}
            AND par.[source] = 'USER' -- created manually in repo;
        ";
        }

        /// <summary>
        /// Resolves report_id and then parameter_id for the staging rows of this update, in three
        /// passes. objectTypes is inlined as raw text into IN (...), so it must be a valid
        /// comma-separated SQL literal list. A null object_type in staging matches a report of any
        /// type.
        /// </summary>
        public string UpdateTmpParametersObjectIdParameterId(SqlParameter databaseIdParam,
            SqlParameter updateIdParam,
            string objectTypes)
        {
            // The external_id match runs first. The name-and-schema match only runs for rows with
            // no object_external_id, so a row whose external id finds no report stays unresolved.
            // COALESCE makes a null schema equal an empty one. parameter_id is then matched by
            // name within the resolved report, so rows with a null report_id get none. The reports
            // are not filtered by update_id here.
            return $@"
        --try to get report_id on external_id
        UPDATE 
            [tmp_import_parameters]
        SET
            [report_id] = r.[report_id]
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [reports] r ON
                ipar.[object_external_id] = r.[external_id]
            AND	(ipar.[object_type] IS NULL OR ipar.[object_type] = r.[object_type])
            AND ipar.[database_id] = r.[database_id]
        WHERE
                ipar.[report_id] IS NULL
            AND	ipar.update_id = {updateIdParam}
            AND ipar.database_id = {databaseIdParam}
            AND (ipar.object_type IS NULL OR ipar.object_type IN ({objectTypes}))


        --try to get report_id on name and schema
        UPDATE 
            [tmp_import_parameters]
        SET
            [report_id] = r.[report_id]
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [reports] r ON
                ipar.[object_name] = r.[name]
            AND COALESCE(ipar.[object_schema], '') = COALESCE(r.[schema], '')
            AND	(ipar.[object_type] IS NULL OR ipar.[object_type] = r.[object_type])
            AND ipar.[database_id] = r.[database_id]
        WHERE
                ipar.[report_id] IS NULL
            AND ipar.[object_external_id] IS NULL -- look for report on name only if object_external_id is null
            AND	ipar.update_id = {updateIdParam}
            AND ipar.database_id = {databaseIdParam}
            AND (ipar.object_type IS NULL OR ipar.object_type IN ({objectTypes}))

        --try to get parameter_id on name
        UPDATE 
            [tmp_import_parameters]
        SET
            [parameter_id] = par.[parameter_id]
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
                par.[name] = ipar.[name]
            AND par.[report_id] = ipar.[report_id]
        WHERE
                ipar.[parameter_id] IS NULL
            AND	ipar.update_id = {updateIdParam}
            AND ipar.database_id = {databaseIdParam}
            AND (ipar.object_type IS NULL OR ipar.object_type IN ({objectTypes}))
        ";
        }

    }
}
