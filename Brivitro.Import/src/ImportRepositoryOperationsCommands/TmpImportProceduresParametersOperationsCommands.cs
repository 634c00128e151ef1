/*
 * Builds T-SQL text that merges staged procedure parameters in tmp_import_parameters into the
 * repository table parameters for one database and one update, and records what changed. Each
 * method returns a query string and runs nothing; the SqlParameter arguments are interpolated by
 * name, so the caller must run the text with those same parameters bound. The queries share state
 * through columns they write and later ones read: procedure_id and parameter_id resolved on staged
 * rows, the sct_inserted and sct_updated flags, and repository rows stamped with status 'D' and
 * the current update_id. Most queries only touch procedures whose update_id equals the current
 * update. Those dependencies fix an order: resolve ids, set flags and log changes while repository
 * rows still hold old values, then update, insert and log the rest.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    /// <summary>
    /// Implements ITmpImportParametersOperationsCommands with stateless methods; each call builds a
    /// new string, so one instance can serve any number of imports.
    /// </summary>
    public class TmpImportProceduresParametersOperationsCommands : ITmpImportParametersOperationsCommands
    {
        public string SoftDeleteParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam)
        {
            // The LEFT JOIN with the ipar.name IS NULL test works as an anti-join. Skipping rows
            // already at 'D' keeps their older update_id, which matters because
            // InsertParametersChangesOnDeletionUpdate and MergeObjectsChangesOnParametersChanged
            // pick deleted rows by status 'D' plus the current update_id, so only parameters
            // deleted in this import are logged. Rows with source 'USER' are never deleted here.
            string query = $@"
        UPDATE par
        SET
            par.[status] = 'D',
            par.[update_id] = {updateIdParam},
            par.[modified_by] = {modifiedByParam}
        FROM
            parameters par
        INNER JOIN [procedures] p ON
            par.[procedure_id] = p.[procedure_id]
        LEFT JOIN 
        (
        -- get tmp_import_columns for current import
            SELECT
                [name],
                [procedure_id],
                [database_id]
            FROM
                [tmp_import_parameters] ipar
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
        ) ipar ON
                par.[name] = ipar.[name]
            AND p.[procedure_id] = ipar.[procedure_id]
        WHERE
            ipar.name IS NULL
            AND par.[status] != 'D'  -- change status for not yet deleted parameters to avoid duplicated entries
            AND p.[update_id] = {updateIdParam}
            AND par.[source] = 'DBMS';
        ";
            // Interpolating a SqlParameter writes its ParameterName into the text, not its value,
            // so the command running this string must carry the same parameter objects.
            return query;
        }

        /// <summary>
        /// Returns an INSERT ... SELECT that creates an active repository parameter for each staged
        /// row of this update and database whose parameter_id finds no repository row, which
        /// includes rows whose parameter_id is still null. created_by and modified_by both take
        /// userParam.
        /// </summary>
        public string InsertParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
        {
            // The column list and the select list each get text from
            // CustomFieldsStatementGenerator.GetInsertFields, first without an alias and then with
            // ipar; INSERT ... SELECT pairs columns by position, so the two calls must yield
            // matching lists. The new parameter_id is not written back to the staged row;
            // UpdateEmptyTmpParametersParameterId does that afterwards by name and procedure_id.
            string query = $@"
        INSERT INTO [parameters]
        (
            [procedure_id],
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
            {CustomFieldsStatementGenerator.GetInsertFields(null)}
        )
        SELECT
            p.procedure_id,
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
	INNER JOIN [procedures] p ON
		ipar.[procedure_id] = p.[procedure_id]
	LEFT JOIN [parameters] par ON
		ipar.[parameter_id] = par.[parameter_id]
	WHERE
			ipar.[update_id] = {updateIdParam}
		AND ipar.[database_id] = {databaseIdParam}
		AND	par.[parameter_id] IS NULL
		AND p.[update_id] = {updateIdParam};
        ";
            return query;
        }

        /// <summary>
        /// Returns an INSERT that writes a 'DELETED' row into parameters_changes for each parameter
        /// that SoftDeleteParameters marked in this update, with valid_to set to the current time.
        /// It reads parameters after the soft delete, so it must run after that query. Unlike the
        /// other change loggers it has no check for an 'IMPORT' update, so it logs deletions on
        /// every run.
        /// </summary>
        public string InsertParametersChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The filter on par.update_id relies on SoftDeleteParameters having stamped deleted
            // rows with the current update_id; a parameter deleted in an earlier import keeps its
            // old update_id and is not logged again.
            string query = $@"
        INSERT INTO [parameters_changes]
        (
            [database_id],
            [parameter_id],
            [procedure_id],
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
            p.[database_id],
            par.[parameter_id],
            p.[procedure_id],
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
        INNER JOIN [procedures] p ON
            par.[procedure_id] = p.[procedure_id]
        WHERE
        -- insert parameters that were deleted during current import
                par.[update_id] = {updateIdParam}
            AND par.[status] = 'D'
            AND p.[database_id] = {databaseIdParam}
            AND p.[update_id] = {updateIdParam};
        ";
            return query;
        }

        /// <summary>
        /// Returns a batch that logs an 'ADDED' row in parameters_changes for each staged row
        /// flagged sct_inserted, taking values from the staged row and valid_from from the current
        /// time.
        /// </summary>
        public string InsertParametersChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // When schema_updates marks this update as type 'IMPORT', RETURN ends the batch and
            // nothing is logged. The INNER JOIN to parameters drops staged rows whose parameter_id
            // is still null, so newly inserted parameters appear here only after
            // UpdateEmptyTmpParametersParameterId has filled their id and set sct_inserted.
            string query = $@"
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
                [procedure_id],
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
                ipar.[procedure_id],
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
            INNER JOIN [procedures] p ON
                ipar.[procedure_id] = p.[procedure_id]
            INNER JOIN [parameters] par ON
                ipar.parameter_id = par.[parameter_id]
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
                AND ipar.[sct_inserted] = 1
                AND p.[update_id] = {updateIdParam};
        END
        ";
            return query;
        }

        /// <summary>
        /// Returns a batch that logs an 'UPDATED' row in parameters_changes for each staged row
        /// flagged sct_updated, pairing the staged values with the repository's current ones as
        /// before_ values. It shares the 'IMPORT' skip with InsertParametersChangesOnInsert.
        /// </summary>
        public string InsertParametersChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The before_ columns read par as it stands when this runs, so it must run before
            // UpdateParameters copies staged values into par; afterwards both sides would hold the
            // same values. Example: staged datatype nvarchar against repository varchar logs
            // datatype nvarchar and before_datatype varchar.
            string query = $@"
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
                [procedure_id],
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
                ipar.[procedure_id],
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
            INNER JOIN [procedures] p ON
                ipar.[procedure_id] = p.[procedure_id]
            INNER JOIN [parameters] par ON
                ipar.[parameter_id] = par.[parameter_id]
            WHERE
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
                AND ipar.[sct_updated] = 1
                AND p.[update_id] = {updateIdParam};
        END
        ";
            return query;
        }

        /// <summary>
        /// Returns a batch that records in tmp_changes_history one row per staged parameter and
        /// tracked column where the staged value fills a gap in the repository. The column list
        /// comes at run time from history_changes_columns, where the [parameters] bit marks columns
        /// tracked for this table. Each row stores the staged row id in tmp_table_row_id and leaves
        /// row_id null; UpdateParameterRowIdTmpHistoryChanges fills it later.
        /// </summary>
        public string InsertParametersTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam)
        {
            // Each tracked column name is spliced into a dynamic INSERT run by EXEC, so doubled
            // quotes inside the string stand for single quotes in the generated SQL. A row
            // qualifies when the staged value is non-null and non-empty while the repository value
            // is null or empty, or no repository row exists, since the LEFT JOIN then yields null.
            // Example: staged description 'Order key' against a null repository description adds
            // one row with value 'Order key'. Run after UpdateParameters, the description case
            // would find nothing, since that query fills empty descriptions.
            string query = $@"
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
                INNER JOIN [procedures] p ON
                    ipar.[procedure_id] = p.[procedure_id]
                LEFT JOIN [parameters] par ON
                    ipar.[parameter_id] = par.[parameter_id]
                WHERE 
                        ipar.[update_id] = '+{updateIdParam}+'
                    AND ipar.[database_id] = '+{databaseIdParam}+'
                    AND p.[status] != ''D''
                    AND p.[update_id] = '+{updateIdParam}+'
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
            // The cursor is closed and deallocated inside the same batch, so the name
            // column_name_cursor is free again for the next run.
            return query;
        }

        /// <summary>
        /// Returns a batch that flags procedures in procedures_changes whose parameters changed in
        /// this update: it adds an 'UPDATED' row for a procedure that has none for this update yet,
        /// and otherwise sets has_parameters_changes on the existing row. Like the
        /// parameters_changes loggers, it does nothing for an update of type 'IMPORT'.
        /// </summary>
        public string MergeObjectsChangesOnParametersChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The temporary table collects one row per changed parameter: staged rows flagged
            // sct_inserted or sct_updated, plus repository parameters soft-deleted in this update,
            // whose procedure details come from procedures instead of the staged row. It is
            // dropped first in case the session still holds one, and again at the end. ISNULL(...,
            // 0) in the MERGE condition lets a null update_id match a null one. Example: a
            // procedure with two updated parameters and one deleted yields three temporary rows
            // and one source row.
            string query = $@"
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
                procedure_id,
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
                AND procedure_id IS NOT NULL
                AND (sct_inserted = 1 OR sct_updated = 1);

                /** a procedure can appear in several rows here; the MERGE source keeps one row per procedure **/
            
            -- Add rows for deleted parameters
            INSERT INTO #temp_parameters_changes
            (
                update_id,
                procedure_id,
                object_type,
                database_id,
                [object_name],
                [object_schema],
                object_external_id
            )
            SELECT
                {updateIdParam},
                p.procedure_id,
                p.object_type,
                {databaseIdParam},
                p.[name],
                p.[schema],
                p.[external_id]
            FROM
                [parameters] par
            INNER JOIN [procedures] p ON
                par.[procedure_id] = p.[procedure_id]
            WHERE
            -- insert parameters that were deleted during current import
                    par.[update_id] = {updateIdParam}
                AND par.[status] = 'D'
                AND p.[database_id] = {databaseIdParam}
                AND p.[update_id] = {updateIdParam};


            MERGE [procedures_changes] AS [target]
            USING (SELECT * FROM (SELECT *, ROW_NUMBER() OVER (PARTITION BY procedure_id, update_id ORDER BY procedure_id) AS rn FROM #temp_parameters_changes) AS [t] WHERE [t].rn = 1) AS [source]
            ON 
                [target].[procedure_id] = [source].[procedure_id]
            AND ISNULL([target].[update_id], 0) = ISNULL([source].[update_id], 0)
            WHEN NOT MATCHED BY TARGET THEN
            INSERT
            (
                update_id,
                procedure_id,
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
                source.procedure_id,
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
            // A MERGE fails when one target row matches several source rows. ROW_NUMBER keeps a
            // single source row per procedure and update_id, even when the copied columns differ.
            return query;
        }

        /// <summary>
        /// Returns an UPDATE that fills parameter_id on staged rows of this update and database
        /// that still lack it, matching repository rows by name and procedure_id, and sets
        /// sct_inserted on them. After InsertParameters the match finds the rows it created, so the
        /// flag lets InsertParametersChangesOnInsert log them as 'ADDED' and lets later joins on
        /// parameter_id reach them.
        /// </summary>
        public string UpdateEmptyTmpParametersParameterId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Staged rows whose procedure_id is null never match, since equality with null is not
            // true.
            string query = $@"
        UPDATE ipar
            SET 
                parameter_id = par.parameter_id,
                sct_inserted = 1
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [parameters] par ON
                ipar.[name] = par.[name]
            AND par.[procedure_id] = ipar.[procedure_id]
        WHERE 
                ipar.parameter_id IS NULL
            AND ipar.[database_id] = {databaseIdParam}
            AND ipar.[update_id] = {updateIdParam}
        ";
            return query;
        }

        /// <summary>
        /// Returns a batch that copies custom field values from staged rows into matched repository
        /// parameters, one column at a time. The cursor lists each distinct field name linked to
        /// the database with update_values and parameter_visibility set, and each name is spliced
        /// into a dynamic UPDATE. The copy is unconditional, so a null or empty staged value
        /// replaces the repository value, unlike the description rule in UpdateParameters.
        /// </summary>
        public string UpdateParamatersCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            string query = $@"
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
            INNER JOIN [procedures] p ON
                par.[procedure_id] = p.[procedure_id]
            INNER JOIN [tmp_import_parameters] ipar ON
                par.[parameter_id] = ipar.[parameter_id]
            WHERE 
                    ipar.[update_id] = '+{updateIdParam}+'
                AND ipar.[database_id] = '+{databaseIdParam}+'
                AND p.[update_id] = '+{updateIdParam}+';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
            return query;
        }

        /// <summary>
        /// Returns an UPDATE that sets row_id on the 'parameters' rows of tmp_changes_history by
        /// following tmp_table_row_id to the staged row and its parameter_id. Rows whose staged
        /// parameter_id is still null keep a null row_id, so this should run after
        /// UpdateEmptyTmpParametersParameterId has filled ids of new parameters.
        /// </summary>
        public string UpdateParameterRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            string query = $@"
        UPDATE tc
            SET tc.row_id = par.parameter_id
        FROM 
            tmp_changes_history tc
        INNER JOIN [tmp_import_parameters] ipar ON
            tc.[tmp_table_row_id] = ipar.[id]
        INNER JOIN [procedures] p ON
            ipar.[procedure_id] = p.[procedure_id]
        INNER JOIN [parameters] par ON
            ipar.[parameter_id] = par.[parameter_id]
        WHERE
                tc.[table] = 'parameters'
            AND	ipar.[update_id] = {updateIdParam}
            AND ipar.[database_id] = {databaseIdParam}
            AND p.update_id = {updateIdParam}
        ";
            return query;
        }

        /// <summary>
        /// Returns an UPDATE that copies staged values onto the matched repository rows for
        /// procedures stamped with this update. Setting status 'A' revives a row soft-deleted
        /// earlier, and setting source 'DBMS' turns a row created by a user into an imported one,
        /// which SoftDeleteParameters can later remove.
        /// </summary>
        public string UpdateParameters(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
        {
            // The description is replaced only when the repository value is null or empty, so text
            // entered in the repository survives re-imports; description_source is overwritten
            // every time. Because status, source and the compared columns change here,
            // UpdateSctFlags and InsertParametersChangesOnUpdate must read par before this runs.
            // The remaining columns come from CustomFieldsStatementGenerator.GetUpdateFields with
            // aliases par and ipar.
            string query = $@"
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
            INNER JOIN [procedures] p ON
                par.[procedure_id] = p.[procedure_id]
            INNER JOIN [tmp_import_parameters] ipar ON
                ipar.[parameter_id] IS NOT NULL
                AND par.[parameter_id] = ipar.[parameter_id]
            WHERE 
                    ipar.[update_id] = {updateIdParam}
                AND ipar.[database_id] = {databaseIdParam}
                AND p.[update_id] = {updateIdParam};
        ";
            return query;
        }

        /// <summary>
        /// Returns a batch of three UPDATEs that classify staged rows already matched to repository
        /// parameters. sct_updated is set when an active, imported repository row differs in
        /// ordinal position, mode, datatype or data length; sct_inserted is set when the repository
        /// row is soft-deleted or was created by a user, so the parameter counts as added. The
        /// first statement requires status 'A' and source 'DBMS', so it never picks a row the other
        /// two pick. Flags are only set to 1 here, never cleared.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // ISNULL on both sides makes two nulls compare equal, so a null staying null is no
            // change while null against a value is. Example: repository datatype int with staged
            // bigint sets sct_updated; equal values in all four columns leave it unset.
            string query = $@"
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
            return query;
        }

        /// <summary>
        /// Returns a batch that resolves ids on staged rows of this update and database in three
        /// steps, each touching only rows still lacking the id: procedure_id by external_id, then
        /// procedure_id by name and schema, then parameter_id by name within the resolved
        /// procedure. The third step depends on the first two, and most other queries here join on
        /// the ids set by this batch.
        /// </summary>
        public string UpdateTmpParametersObjectIdParameterId(SqlParameter databaseIdParam, SqlParameter updateIdParam, string objectTypes)
        {
            // objectTypes is placed between the IN parentheses as given, so it must already be
            // valid SQL list text; a staged row with null object_type matches a procedure of any
            // type. The name match runs only for rows without an external_id, so a row whose
            // external_id finds no procedure stays unresolved. COALESCE lets a null schema match a
            // null or empty one.
            string query = $@"
        --try to get procedure_id on external_id
        UPDATE 
            [tmp_import_parameters]
        SET
            [procedure_id] = p.[procedure_id]
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [procedures] p ON
                ipar.[object_external_id] = p.[external_id]
            AND	(ipar.[object_type] IS NULL OR ipar.[object_type] = p.[object_type])
            AND ipar.[database_id] = p.[database_id]
        WHERE
                ipar.[procedure_id] IS NULL
            AND	ipar.update_id = {updateIdParam}
            AND ipar.database_id = {databaseIdParam}
            AND (ipar.object_type IS NULL OR ipar.object_type IN ({objectTypes}))


        --try to get procedure_id on name and schema
        UPDATE 
            [tmp_import_parameters]
        SET
            [procedure_id] = p.[procedure_id]
        FROM 
            [tmp_import_parameters] ipar
        INNER JOIN [procedures] p ON
                ipar.[object_name] = p.[name]
            AND COALESCE(ipar.[object_schema], '') = COALESCE(p.[schema], '')
            AND	(ipar.[object_type] IS NULL OR ipar.[object_type] = p.[object_type])
            AND ipar.[database_id] = p.[database_id]
        WHERE
                ipar.[procedure_id] IS NULL
            AND ipar.[object_external_id] IS NULL -- update on name only if external_id is null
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
            AND par.[procedure_id] = ipar.[procedure_id]
        WHERE
                ipar.[parameter_id] IS NULL
            AND	ipar.update_id = {updateIdParam}
            AND ipar.database_id = {databaseIdParam}
            AND (ipar.object_type IS NULL OR ipar.object_type IN ({objectTypes}))
        ";
            // A staged parameter whose procedure stays unresolved gets no parameter_id either,
            // because a null procedure_id never equals a repository value.
            return query;
        }
    }
}
