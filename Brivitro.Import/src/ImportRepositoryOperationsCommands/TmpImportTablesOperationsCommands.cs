/*
 * Builds the T-SQL batches that merge one update's staged rows in tmp_import_tables into the
 * repository's tables table and record what changed. Each method only returns SQL text, and
 * interpolating a SqlParameter inserts its ParameterName, so the caller must add the same
 * parameters to the command that runs it. The batches share state only through columns they set
 * for one another: table_id, sct_updated, sct_inserted, parent_id and the status codes. Matching
 * runs first, then change flags and history, then updates, deletes and inserts, then a second id
 * pass and the change-log inserts that read the flags.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    /// <summary>
    /// Holds no fields, so every method is a pure string builder and can be called in any order.
    /// The order of execution still matters, because later batches read columns that earlier
    /// batches fill, such as table_id, the sct_* flags and tables.update_id. Every statement is
    /// limited to one database_id and update_id pair, so staged rows left by other imports or other
    /// documentations are not touched.
    /// </summary>
    class TmpImportTablesOperationsCommands : ITmpImportObjectsOperationsCommands
    {
        /// <summary>
        /// Turns empty external_id values into NULL before matching, in the documentation's tables
        /// and in this update's staged rows. Otherwise '' values would match each other in
        /// UpdateTmpObjectsObjectId, and the name-based fallback would not apply to them.
        /// </summary>
        public string UpdateObjectsEmptyExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The first UPDATE filters only on database_id, so it clears empty external_id on
            // every repository table of the documentation, including ones absent from this update.
            // The second is limited to this update's staged rows. Both run in one batch.
            return $@"
        UPDATE
            [tables]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND	[external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces

        UPDATE
            [tmp_import_tables]
        SET
            [external_id] = NULL
        WHERE
                [database_id] = {databaseIdParam}
            AND [update_id] = {updateIdParam}
            AND	[external_id] = ''
        ";
        }

        /// <summary>
        /// Resolves table_id for staged rows that do not have one, in two passes, so the second
        /// pass only sees rows the first left NULL.
        /// </summary>
        public string UpdateTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The first pass matches on external_id, object_type and database_id. The second falls
            // back to name and schema only where external_id is NULL, so a row whose external_id
            // matches nothing stays unresolved and will be inserted as new. COALESCE makes a NULL
            // schema equal an empty one. For example, a staged row with schema NULL matches a
            // repository row with schema ''.
            return $@"
        --try to get table_id on external_id
        UPDATE 
            [tmp_import_tables]
        SET
            [table_id] = t.table_id 
        FROM 
            [tmp_import_tables] it 
        INNER JOIN [tables] t ON
                it.[external_id] = t.[external_id]
            AND	it.[object_type] = t.[object_type]
            AND it.[database_id] = t.[database_id]
        WHERE
                it.[table_id] IS NULL
            AND	it.update_id = {updateIdParam}
            AND it.database_id = {databaseIdParam};

        --try to get table_id on name and schema
        UPDATE 
            [tmp_import_tables]
        SET
            [table_id] = t.table_id 
        FROM 
            [tmp_import_tables] it 
        INNER JOIN [tables] t ON
                it.[name] = t.[name]
            AND COALESCE(it.[schema], '') = COALESCE(t.[schema], '')
            AND	it.[object_type] = t.[object_type]
            AND it.[database_id] = t.[database_id]
        WHERE
                it.[table_id] IS NULL
            AND it.[external_id] IS NULL -- get table_id on name only if external_id is null
            AND	it.update_id = {updateIdParam}
            AND it.database_id = {databaseIdParam};";
        }

        /// <summary>
        /// Produces one dynamic INSERT per column listed in history_changes_columns, which writes a
        /// tmp_changes_history row wherever the import supplies a value the repository lacks.
        /// row_id is left NULL here and is filled later by UpdateObjectRowIdTmpHistoryChanges, once
        /// inserted tables have ids.
        /// </summary>
        public string InsertObjectsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userIdParam,
            SqlParameter productParam, SqlParameter productVersionParam)
        {
            // Column names are spliced into the dynamic SQL unquoted, so each listed name has to
            // be a column of both tables and tmp_import_tables. The RIGHT JOIN keeps staged rows
            // with no repository match, where every t column is NULL, so all their non-empty
            // values are recorded. Example: for column description, with staged 'Orders' and
            // repository '', one row is written with value 'Orders' and value_plain taken from
            // description_plain. Only description gets a value_plain. The product and version
            // values are wrapped in doubled quotes so they become string literals inside the inner
            // statement.
            return $@"
        DECLARE @column_name VARCHAR(100);
        DECLARE column_name_cursor CURSOR FOR
        SELECT
            column_name
        FROM
            history_changes_columns;

        OPEN column_name_cursor

        FETCH NEXT FROM column_name_cursor INTO @column_name;

        WHILE @@FETCH_STATUS = 0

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
                ''tables'',
                '''+@column_name+''',
                it.id,
                null,
                it.'+@column_name+',
                CASE 
                    WHEN '''+@column_name+''' = ''description''
                    THEN it.description_plain
                    ELSE NULL
                END,
                '+{userIdParam}+',
                '''+{productParam}+''',
                '''+{productVersionParam}+''',
                null
            FROM 
                [tables] t
            RIGHT JOIN [tmp_import_tables] it ON
                t.[table_id] = it.[table_id]
            WHERE 
                    it.[database_id] = '+{databaseIdParam}+'
                AND it.[update_id] = '+{updateIdParam}+'
                AND it.[status] != ''D''
                AND 
                (
                    (it.'+@column_name+' IS NOT NULL 
                    AND DATALENGTH(it.'+@column_name+') != 0
                    AND
                    (
                        t.'+@column_name+' IS NULL 
                        OR DATALENGTH(t.'+@column_name+') = 0
                    ))
                );'
            )

            FETCH NEXT FROM column_name_cursor INTO @column_name;
        END

        CLOSE column_name_cursor;

        DEALLOCATE column_name_cursor;";
        }

        /// <summary>
        /// Sets the sct_updated and sct_inserted flags that InsertObjectsChangesOnUpdate and
        /// InsertObjectsChangesOnInsert later read. This needs table_id already resolved and must
        /// run before UpdateObjects rewrites the compared columns.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // ISNULL to '' makes NULL and empty equal, so a schema going from NULL to '' does not
            // count as a change. The first statement needs t.status 'A' and source 'DBMS', and the
            // later two need t.status 'D' or source 'USER'. The first statement therefore never
            // flags a row that the third flags, and a row matching both of the later two just gets
            // sct_inserted set twice.
            return $@"
        -- tables exists in both tmp_import_tables and tables, checking for properties changes
        UPDATE it
            SET sct_updated = 1
        FROM 
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
            it.[table_id] = t.[table_id]
        WHERE 
                it.[database_id] = {databaseIdParam} -- current documentation
            AND it.[update_id] = {updateIdParam} -- current update
            AND t.[status] = 'A' -- existing tables
            AND it.[status] != 'D' -- ignore deleted tables
            AND t.[source] = 'DBMS' -- compare only imported tables
            AND
            (
                ISNULL([t].[schema],'') <> ISNULL([it].[schema],'')
                OR ISNULL([t].[name],'') <> ISNULL([it].[name],'')
                OR ISNULL([t].[subtype],'') <> ISNULL([it].[subtype],'')
                OR ISNULL([t].[definition],'') <> ISNULL([it].[definition],'')
            );

        -- table exists in tmp_import_column but marked as deleted in tables, hence marked as ADDED once again
        UPDATE it
            SET sct_inserted = 1
        FROM
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
            it.[table_id] = t.[table_id]
        WHERE 
                it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam}
            AND t.[status] = 'D' -- deleted in repo
            AND it.[status] = 'A' -- added in source

        -- tables added in tmp_import_tables but created manually in tables, hence marked as ADDED
        UPDATE it
            SET sct_inserted = 1
        FROM
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
            it.[table_id] = t.[table_id]
        WHERE 
                it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam}
            AND t.[source] = 'USER' -- created manually in repo
            AND it.[status] = 'A' -- added in source
        ";
        }

        /// <summary>
        /// Overwrites matched repository rows with staged values, except deleted staged rows. Some
        /// fields written by users are protected instead. An existing description,
        /// description_plain, description_search or linked_source_id is kept, and the staged value
        /// is used only when the repository value is NULL or empty. title never takes the staged
        /// value: an empty title becomes NULL and a non-empty one is kept.
        /// </summary>
        public string UpdateObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam,
            SqlParameter serverTimeParam, bool isCatalogImport = false)
        {
            // source is forced to 'DBMS' here, so a table first created by a user becomes an
            // imported one after it is matched. When the server-time parameter is NULL, the
            // database's GETDATE() is used. The custom-field fragment is the last item of the SET
            // list, after a trailing comma, so it has to open with an assignment and add no comma
            // at its end.
            return $@"
        UPDATE t
        SET
            [name] = it.[name],
            [schema] = it.[schema],
            [external_id] = it.[external_id],
            [definition] = it.[definition],
            [definition_checksum] = it.[definition_checksum],
            [definition_parser_version] = it.[definition_parser_version],
            [definition_parser_sql_dialect] = it.[definition_parser_sql_dialect],
            [language] = COALESCE(it.[language], 'SQL'),
            [dbms_last_modification_date] = it.[dbms_last_modification_date],
            [status] = it.[status],
            [title] = CASE
                        WHEN t.[title] IS NULL
                            OR DATALENGTH(t.[title]) = 0
                        THEN NULL
                        ELSE t.[title]
                    END,
            [description] = CASE
                                WHEN t.[description] IS NULL
                                    OR DATALENGTH(t.[description]) = 0
                                THEN it.[description]
                                ELSE t.[description]
                            END,
            [description_plain] = CASE
                                    WHEN t.[description_plain] IS NULL
                                            OR DATALENGTH(t.[description_plain]) = 0
                                    THEN it.[description_plain]
                                    ELSE t.[description_plain]
                                END,
            [description_search] = CASE
                                        WHEN t.[description_search] IS NULL
                                            OR DATALENGTH(t.[description_search]) = 0
                                        THEN LOWER(it.[description_plain])
                                        ELSE t.[description_search]
                                    END,
            [description_source] = it.[description_source],
            [source] = 'DBMS',
            [subtype] = it.[subtype],
            [update_id] = it.[update_id],
            [modified_by] = {modifiedByParam},
            [exists_in_DBMS] = CASE WHEN it.[status] = 'D' THEN 0 ELSE 1 END,
            [synchronization_date] = COALESCE({serverTimeParam}, GETDATE()),
            [synchronized_by] = suser_sname(),
            [location] = it.[location],
            [url] = it.[url],
            [embed_url] = it.[embed_url],
            [linked_source_id] = CASE WHEN t.[linked_source_id] IS NULL THEN it.[linked_source_id] ELSE t.[linked_source_id] END,
            --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
            {CustomFieldsStatementGenerator.GetUpdateFields("[t]", "[it]", isCatalogImport)}
        FROM 
            [tables] t
        INNER JOIN [tmp_import_tables] it ON
            t.[table_id] = it.[table_id]
        WHERE
                it.[status] != 'D'
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Logs an UPDATED row for every staged row flagged sct_updated. The before_* columns are
        /// read from tables, so this must run before UpdateObjects. Otherwise the before and after
        /// values would be identical.
        /// </summary>
        public string InsertObjectsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // valid_from is the database's GETDATE() at execution, not the server-time parameter
            // that UpdateObjects uses.
            return $@"
        INSERT INTO [tables_changes]
        (
            [table_id],
            [database_id],
            [schema],
            [name],
            [object_type],
            [subtype],
            [definition],
            [before_schema],
            [before_name],
            [before_object_type],
            [before_subtype],
            [before_definition],
            [dbms_last_modification_date],
            [operation],
            [valid_from],
            [update_id],
            [external_id],
            [before_external_id]
        )
        SELECT
            t.[table_id],
            {databaseIdParam},
            it.[schema],
            it.[name],
            it.[object_type],
            it.[subtype],
            it.[definition],
            t.[schema],
            t.[name],
            t.[object_type],
            t.[subtype],
            t.[definition],
            it.[dbms_last_modification_date],
            'UPDATED',
            GETDATE(),
            {updateIdParam},
            it.[external_id],
            t.[external_id]
        FROM
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
            it.[table_id] = t.[table_id]
        WHERE
                it.[update_id] = {updateIdParam}
            AND it.[database_id] = {databaseIdParam}
            AND it.[sct_updated] = 1
        ";
        }

        /// <summary>
        /// Copies custom-field values from staged rows onto matched tables, one dynamic UPDATE per
        /// field. The fields are those enabled for this documentation with update_values and
        /// table_visibility set. The named forbidden field is excluded. Unlike the description
        /// handling in UpdateObjects, the staged value replaces the repository value even when it
        /// is NULL.
        /// </summary>
        public string UpdateObjectsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam, string forbiddenCfName)
        {
            // Single quotes in forbiddenCfName are doubled so the name stays one string literal. A
            // null name interpolates as nothing, which gives the condition <> '' and excludes no
            // real field. DISTINCT stops a field linked more than once from being updated twice.
            // Field names are held in NVARCHAR(50) and spliced into the dynamic SQL unquoted.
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
                AND cf.table_visibility = 1
                AND cf.field_name <> '{forbiddenCfName?.Replace("'", "''")}';

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE t
            SET
                t.'+@cf_name+' = it.'+@cf_name+'
            FROM 
                [tables] t
            INNER JOIN [tmp_import_tables] it ON
                t.[table_id] = it.[table_id]
            WHERE
                    it.[status] != ''D''
                AND	it.[database_id] = '+{databaseIdParam}+'
                AND it.[update_id] = '+{updateIdParam}+';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
        }

        /// <summary>
        /// Marks tables deleted when their staged row has status 'D', and cascades status 'D' to
        /// their columns, triggers, unique constraints and relations on either side. Each cascaded
        /// row is stamped with this update_id and modifier.
        /// </summary>
        public string DeleteObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam)
        {
            // The temp table's primary key needs DISTINCT, because several staged rows may share
            // one table_id. Skipping tables already in status 'D' keeps their old update_id, so
            // InsertObjectsChangesOnDeletionUpdate, which selects on the current update_id, does
            // not log them again. Child rows are updated whatever their current status. The temp
            // table is dropped at the end so the batch can run again on the same connection.
            return $@"
        CREATE TABLE #tables_to_delete (table_id INT PRIMARY KEY);

        INSERT INTO #tables_to_delete
            SELECT DISTINCT 
                t.[table_id]
            FROM 
                [tables] t
            INNER JOIN [tmp_import_tables] it ON
                t.[table_id] = it.[table_id]
            WHERE
                    it.[database_id] = {databaseIdParam}
                AND it.[update_id] = {updateIdParam}
                AND	it.[status] = 'D'
                AND t.[status] != 'D'; -- change status for not yet deleted tables to avoid duplicated entries

        UPDATE t
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                exists_in_DBMS = 0,
                [modified_by] =  {modifiedByParam}
            FROM 
                [tables] t
            INNER JOIN #tables_to_delete td ON
                t.[table_id] = td.[table_id]

        UPDATE c
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] =  {modifiedByParam}
            FROM 
                [columns] c
            INNER JOIN #tables_to_delete td ON
                c.[table_id] = td.[table_id]
            
        UPDATE tr
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] =  {modifiedByParam}
            FROM 
                [triggers] tr
            INNER JOIN #tables_to_delete td ON
                tr.[table_id] = td.[table_id]

        UPDATE tr
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] =  {modifiedByParam}
            FROM 
                [tables_relations] tr
            INNER JOIN #tables_to_delete td ON
                tr.[pk_table_id] = td.[table_id]

        UPDATE tr
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] =  {modifiedByParam}
            FROM 
                [tables_relations] tr
            INNER JOIN #tables_to_delete td ON
                tr.[fk_table_id] = td.[table_id]

        UPDATE uc
            SET
                [status] = 'D',
                [update_id] = {updateIdParam},
                [modified_by] =  {modifiedByParam}
            FROM 
                [unique_constraints] uc
            INNER JOIN #tables_to_delete td ON
                uc.[table_id] = td.[table_id]

        DROP TABLE #tables_to_delete
        ";
        }

        /// <summary>
        /// Inserts staged rows that have no repository row yet, leaving out deleted ones. New rows
        /// always get exists_in_DBMS = 1, created_by and modified_by from the parameters, and a
        /// language of 'SQL' when none is staged. The generated custom-field column list and the
        /// "it"-prefixed value list must line up column for column.
        /// </summary>
        public string InsertObjects(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam,
            SqlParameter createdByParam, SqlParameter serverTimeParam)
        {
            // The RIGHT JOIN with t.table_id IS NULL selects only staged rows whose table_id is
            // NULL or points to no existing row. The staged rows keep a NULL table_id afterwards.
            // UpdateEmptyTmpObjectsObjectId then resolves it.
            return $@"
        INSERT INTO [tables]
        (
            [name],
            [schema],
            [external_id],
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
            [location],
            [url],
            [embed_url],
            [linked_source_id],
            {CustomFieldsStatementGenerator.GetInsertFields()}
        )
        SELECT 
            it.[name],
            it.[schema],
            it.[external_id],
            {databaseIdParam},
            it.[description],
            it.[description_plain],
            LOWER(it.[description_plain]),
            it.[description_source],
            it.[definition], 
            it.[definition_checksum],
            it.[definition_parser_version],
            it.[definition_parser_sql_dialect],
            COALESCE(it.[language], 'SQL'),
            it.[object_type], 
            it.[subtype], 
            it.[dbms_creation_date],
            it.[dbms_last_modification_date], 
            it.[status], 
            it.[update_id],
            {createdByParam},
            {modifiedByParam},
            it.[title],
            1,
            COALESCE({serverTimeParam}, GETDATE()),
            suser_sname(),
            it.[location],
            it.[url],
            it.[embed_url],
            it.[linked_source_id],
            {CustomFieldsStatementGenerator.GetInsertFields("it")}
        FROM 
            [tables] t
        RIGHT JOIN [tmp_import_tables] it ON
                t.[table_id] = it.[table_id]
        WHERE 
                t.[table_id] IS NULL
            -- we need to always check for update_id and database_id combination, as table_id may be not null for previous imports
            -- hence identifying tables from current import only on table_id being not null (INNER JOIN) is not enough
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam}
            AND it.[status] != 'D';
        ";
        }

        /// <summary>
        /// Runs after InsertObjects to give the newly inserted staged rows their table_id. It flags
        /// them sct_inserted so that InsertObjectsChangesOnInsert logs them as ADDED.
        /// </summary>
        public string UpdateEmptyTmpObjectsObjectId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Both matches are tried at once through LEFT JOINs, and ISNULL prefers the
            // external_id match over the name and schema match. Unlike UpdateTmpObjectsObjectId,
            // the name match here is not limited to rows without an external_id. sct_inserted is
            // set on every row that still had a NULL table_id, whether or not either join found
            // one.
            return $@"
        UPDATE it
        SET
            table_id = ISNULL(ext_t.table_id, nam_t.table_id),
            sct_inserted = 1 -- if table_id was NULL and now is NOT NULL, it means row was inserted
        FROM
            [tmp_import_tables] it
        LEFT JOIN [tables] ext_t ON
                it.[external_id] = ext_t.[external_id]
            AND	it.[object_type] = ext_t.[object_type]
            AND it.[database_id] = ext_t.[database_id]
        LEFT JOIN [tables] nam_t ON
                it.[name] = nam_t.[name]
            AND COALESCE(it.[schema], '') = COALESCE(nam_t.[schema], '')
            AND	it.[object_type] = nam_t.[object_type]
            AND it.[database_id] = nam_t.[database_id]
        WHERE
                it.[table_id] IS NULL
            AND it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam}
        ";
        }

        /// <summary>
        /// Fills row_id in the history rows written by InsertObjectsTmpHistoryChanges, linking them
        /// through tmp_table_row_id to the staged row's id. It must run after
        /// UpdateEmptyTmpObjectsObjectId, or rows for new tables keep a NULL row_id.
        /// </summary>
        public string UpdateObjectRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The filter tc.[table] = 'tables' keeps history rows for other object kinds
            // untouched, even if their tmp_table_row_id happens to equal a staged table row's id.
            return $@"
        UPDATE tc
            SET tc.row_id = t.table_id
        FROM 
            tmp_changes_history tc
        INNER JOIN tmp_import_tables it ON
            tc.tmp_table_row_id = it.id
        INNER JOIN [tables] t ON
            t.[table_id] = it.[table_id]
        WHERE
                tc.[table] = 'tables'
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Logs an ADDED row for each staged row flagged sct_inserted, taking table_id from the
        /// repository row it now matches.
        /// </summary>
        public string InsertObjectsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // RETURN exits the whole batch, so no ADDED rows are written when this update's
            // schema_updates row has type 'IMPORT'. Every other update type, or a missing
            // schema_updates row, reaches the INSERT.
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
            INSERT INTO [tables_changes]
            (
                [table_id],
                [database_id],
                [schema],
                [name],
                [object_type],
                [subtype],
                [definition],
                [dbms_last_modification_date],
                [operation],
                [valid_from],
                [update_id],
                [external_id]
            )
            SELECT
                t.[table_id],
                {databaseIdParam},
                it.[schema],
                it.[name],
                it.[object_type],
                it.[subtype],
                it.[definition],
                it.[dbms_last_modification_date],
                'ADDED',
                GETDATE(),
                {updateIdParam},
                it.[external_id]
            FROM
                [tmp_import_tables] it
            INNER JOIN [tables] t ON
                it.[table_id] = t.[table_id]
            WHERE
                    it.[update_id] = {updateIdParam}
                AND it.[database_id] = {databaseIdParam}
                AND it.[sct_inserted] = 1;
        END
        ";
        }

        /// <summary>
        /// Logs a DELETED row for each table that DeleteObjects marked in this update, using the
        /// repository's own values because the staged row may hold nothing more.
        /// </summary>
        public string InsertObjectsChangesOnDeletionUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // This depends on DeleteObjects having stamped update_id. A table deleted in an
            // earlier update keeps that earlier id and is not logged again.
            return $@"
        INSERT INTO [tables_changes]
        (
            [table_id],
            [database_id],
            [schema],
            [name],
            [object_type],
            [subtype],
            [definition],
            [dbms_last_modification_date],
            [operation],
            [valid_from],
            [update_id],
            [external_id]
        )
        SELECT
            t.[table_id],
            {databaseIdParam},
            t.[schema],
            t.[name],
            t.[object_type],
            t.[subtype],
            t.[definition],
            t.[dbms_last_modification_date],
            'DELETED',
            GETDATE(),
            {updateIdParam},
            t.[external_id]
        FROM
            [tables] t
        WHERE
        -- insert tables that were deleted during current import
                t.[update_id] = {updateIdParam}
            AND t.[database_id] = {databaseIdParam}
            AND t.[status] = 'D';
        ";
        }

        /// <summary>
        /// Resolves parent_id for staged rows in six passes. Tables are searched first, then
        /// procedures, then reports, each by external_id and then by name and schema. Every pass
        /// touches only rows whose parent_id is still NULL, so the first match in that order wins.
        /// </summary>
        public string UpdateTmpObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Unlike table matching, the name passes compare parent_object_schema with plain =. A
            // NULL schema on either side never matches, so such parents are found only by
            // external_id. The name fallback is skipped whenever a parent external_id is given,
            // even if that id matched nothing.
            return $@"
        -- look for parent_id on external_id in tables
        UPDATE it
            SET it.[parent_id] = t.[table_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
                it.[parent_object_external_id] = t.[external_id]
            AND	it.[parent_object_type] = t.[object_type]
            AND it.[database_id] = t.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};


        -- look for parent_id on name and schema in tables
        UPDATE it
            SET it.[parent_id] = t.[table_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [tables] t ON
                it.[parent_object_name] = t.[name]
            AND it.[parent_object_schema] = t.[schema]
            AND	it.[parent_object_type] = t.[object_type]
            AND it.[database_id] = t.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND it.[parent_object_external_id] IS NULL -- update on name only if external_id is null
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in procedures
        UPDATE it
            SET it.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [procedures] p ON
                it.[parent_object_external_id] = p.[external_id]
            AND	it.[parent_object_type] = p.[object_type]
            AND it.[database_id] = p.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};


        -- look for parent_id on name and schema in procedures
        UPDATE it
            SET it.[parent_id] = p.[procedure_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [procedures] p ON
                it.[parent_object_name] = p.[name]
            AND it.[parent_object_schema] = p.[schema]
            AND	it.[parent_object_type] = p.[object_type]
            AND it.[database_id] = p.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND it.[parent_object_external_id] IS NULL -- update on name only if external_id is null
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};


        -- look for parent_id on external_id in reports
        UPDATE it
            SET it.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [reports] r ON
                it.[parent_object_external_id] = r.[external_id]
            AND	it.[parent_object_type] = r.[object_type]
            AND it.[database_id] = r.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};

            
        -- look for parent_id on name and schema in reports
        UPDATE it
            SET it.[parent_id] = r.[report_id]
        FROM 
            [tmp_import_tables] it
        INNER JOIN [reports] r ON
                it.[parent_object_name] = r.[name]
            AND it.[parent_object_schema] = r.[schema]
            AND	it.[parent_object_type] = r.[object_type]
            AND it.[database_id] = r.[database_id]
        WHERE
                it.[parent_id] IS NULL
            AND it.[parent_object_external_id] IS NULL -- update on name only if external_id is null
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Copies the resolved parent onto matched repository tables. A NULL parent_id makes the !=
        /// comparison unknown, so rows without a resolved parent are skipped and the repository
        /// keeps its current parent. A row whose parent resolved to its own table_id is skipped as
        /// well.
        /// </summary>
        public string UpdateObjectsParentObject(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // This statement has no status filter, so staged rows marked 'D' also pass their
            // parent on, as long as they still match a repository row.
            return $@"
        UPDATE t
            SET parent_id = it.[parent_id],
                parent_object_type = it.[parent_object_type]
        FROM 
            [tables] t
        INNER JOIN [tmp_import_tables] it ON
            t.[table_id] = it.[table_id]
        WHERE
                it.[parent_id] != t.[table_id] -- to not set parent table as itself parent
            AND	it.[database_id] = {databaseIdParam}
            AND it.[update_id] = {updateIdParam}
        ";
        }
    }
}
