/*
 * Builds the T-SQL batches that merge a staged set of imported columns (tmp_import_columns) into
 * the stored columns of reports and record what changed. Each method only returns SQL text. The
 * SqlParameter arguments are interpolated through ToString, which yields the parameter name, so
 * the caller must attach those same parameters to the command that runs the text. The batches
 * share state only through the database: earlier steps fill report_id and column_id in the staging
 * rows and set sct_updated and sct_inserted, and later steps read those values along with the
 * update_id stamped on reports and columns. Change-history statements that read the existing
 * column values must run before UpdateColumns overwrites them.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands {
    /// <summary>
    /// Implements ITmpImportColumnsOperationsCommands with one method per import step; it holds no
    /// fields, so each method's text depends only on its arguments.
    /// </summary>
    public class TmpImportReportsColumnsOperationsCommands : Interfaces.ITmpImportColumnsOperationsCommands {

        /// <summary>
        /// Turns empty external_id values into NULL for every column of every report in the given
        /// database, not only those in the current import. Later statements use external_id IS NULL
        /// to pick name-and-path handling, such as UpdateColumnsParentId, so after this a blank id
        /// behaves like no id. SQL Server pads with spaces when it compares strings, so a value
        /// such as '   ' also equals '' and is cleared.
        /// </summary>
        public string UpdateColumnsEmptyExternalId(SqlParameter databaseIdParam) {
            return
            $@"
        UPDATE
            c
        SET
            c.[external_id] = NULL
        FROM 
            [columns] c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        WHERE
                r.[database_id] = {databaseIdParam}
            AND	c.[external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces";
        }

        /// <summary>
        /// Applies the same cleanup to parent_external_id. This value decides which parent-linking
        /// statement handles a column: UpdateColumnsParentId requires parent_external_id IS NULL
        /// and UpdateColumnsParentIdOnExternalId requires IS NOT NULL, so a blank left as '' would
        /// send the column to the external-id lookup.
        /// </summary>
        public string UpdateColumnsEmptyParentExternalId(SqlParameter databaseIdParam) {
            return $@"
        UPDATE
            c
        SET
            c.[parent_external_id] = NULL
        FROM 
            [columns] c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        WHERE
                r.[database_id] = {databaseIdParam}
            AND	c.[parent_external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces";
        }

        /// <summary>
        /// Resolves staging rows to existing reports and columns with four UPDATE statements run as
        /// one batch. Each statement touches only rows of the given update and database whose
        /// target id is still NULL. objectTypes is spliced into the IN lists verbatim, so it must
        /// already be valid SQL list text. Rows whose object_type is NULL pass that filter and can
        /// match a report of any type.
        /// </summary>
        public string UpdateTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam, string objectTypes) {
            // The order of the statements matters. A report is first looked up by
            // object_external_id, and by object name and schema only for rows with no
            // object_external_id, so a row whose external id finds nothing stays unresolved.
            // COALESCE makes a NULL schema equal to an empty one. Both column steps join on
            // c.report_id = ic.report_id, so a row without a report never gets a column_id.
            // Columns are matched by external_id plus parent_external_id first, and by name plus
            // path only when external_id is NULL. Example: a row with external_id 'k1' and no
            // stored 'k1' keeps column_id NULL, and InsertColumns treats it as new.
            return $@"
        --try to get report_id on external_id
        UPDATE 
            [tmp_import_columns]
        SET
            [report_id] = r.[report_id]
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [reports] r ON
                ic.[object_external_id] = r.[external_id]
            AND (ic.[object_type] IS NULL OR ic.[object_type] = r.[object_type])
            AND ic.[database_id] = r.[database_id]
        WHERE
                ic.[report_id] IS NULL
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}
            AND (ic.[object_type] IS NULL OR ic.object_type IN ({objectTypes}))


        --try to get report_id on name and schema
        UPDATE 
            [tmp_import_columns]
        SET
            [report_id] = r.[report_id]
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [reports] r ON
                ic.[object_name] = r.[name]
            AND COALESCE(ic.[object_schema], '') = COALESCE(r.[schema], '')
            AND	(ic.[object_type] IS NULL OR ic.[object_type] = r.[object_type])
            AND ic.[database_id] = r.[database_id]
        WHERE
                ic.[report_id] IS NULL
            AND ic.[object_external_id] IS NULL -- update on name only if external_id is null
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}
            AND (ic.[object_type] IS NULL OR ic.object_type IN ({objectTypes}))
            

        --try to get column_id on external_id
        UPDATE 
            [tmp_import_columns]
        SET
            [column_id] = c.[column_id]
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
            c.[external_id] = ic.[external_id]
            AND COALESCE(c.[parent_external_id], '') = COALESCE(ic.[parent_external_id], '')
            AND c.[report_id] = ic.[report_id]
        WHERE
                ic.[column_id] IS NULL
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}


        --try to get column_id on name
        UPDATE 
            [tmp_import_columns]
        SET
            [column_id] = c.[column_id]
        FROM 
            [tmp_import_columns] ic 
        INNER JOIN [columns] c ON
                c.[name] = ic.[name]
            AND ISNULL(c.[path],'') = ISNULL(ic.[path],'')
            AND c.[report_id] = ic.[report_id]
        WHERE
                ic.[column_id] IS NULL
            AND ic.[external_id] IS NULL-- update on name only if external_id is null
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}";
        }

        /// <summary>
        /// Queues first-time values for the history log. A cursor walks the field names listed in
        /// history_changes_columns. For each field, a dynamic INSERT adds one tmp_changes_history
        /// row per staging column that has a non-empty value in that field while the matched stored
        /// column has NULL or an empty value there. The LEFT JOIN lets staging rows with no stored
        /// column count as empty. Only reports stamped with the current update_id are considered.
        /// </summary>
        public string InsertColumnsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam) {
            // The EXEC string runs in its own scope and cannot see the batch's parameters, so
            // their values are concatenated into the statement text, with product and version
            // wrapped in quotes to become string literals. row_id stays NULL and tmp_table_row_id
            // keeps the staging id, which UpdateColumnRowIdTmpHistoryChanges later turns into the
            // column_id. Example: a staging description 'Order key' against a stored NULL yields
            // one row with column 'description' and value 'Order key'. A stored description 'old'
            // yields no row. DATALENGTH = 0 treats '' like NULL.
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
                ''columns'',
                '''+@column_name+''',
                ic.id,
                null,
                ic.'+@column_name+',
                null,
                '+{userIdParam}+',
                '''+{productParam}+''',
                '''+{productVersionParam}+''',
                null
            FROM 
                [tmp_import_columns] ic
            LEFT JOIN [columns] c ON
                ic.column_id = c.column_id 
            INNER JOIN [reports] r ON
                ic.[report_id] = r.[report_id]
            WHERE 
                    ic.[update_id] = '+{updateIdParam}+'
                AND ic.[database_id] = '+{databaseIdParam}+'
                AND r.[update_id] = '+{updateIdParam}+'
                AND 
                (
                    (ic.'+@column_name+' IS NOT NULL 
                    AND DATALENGTH(ic.'+@column_name+') != 0
                    AND
                    (
                        c.'+@column_name+' IS NULL 
                        OR DATALENGTH(c.'+@column_name+') = 0
                    ))
                );'
            )

            FETCH NEXT FROM column_name_cursor INTO @column_name;
        END

        CLOSE column_name_cursor;

        DEALLOCATE column_name_cursor;
        ";
        }

        /// <summary>
        /// Sets change flags on staging rows that already have a column_id, so it must follow the
        /// id resolution. Rows without a column_id are flagged later by
        /// UpdateEmptyTmpColumnsObjectIdColumnId. Flags are only set to 1 here, never cleared.
        /// objectTypes is spliced verbatim, as in UpdateTmpColumnsObjectIdColumnId.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam, string objectTypes) {
            // sct_updated is set only when the stored column is active ('A'), has source 'DBMS',
            // and differs in at least one compared property. ISNULL makes NULL and '' equal (NULL
            // and 0 for level), so only a real change counts. Example: datatype 'int' against a
            // stored 'bigint' sets the flag, while a NULL default_value against '' does not. Name
            // is compared without ISNULL. sct_inserted is set instead when the matched column is
            // soft-deleted ('D') or has source 'USER', so the column is reported as added rather
            // than changed.
            return $@"
        -- columns exists in both tmp_import_columns and columns, checking for properties changes
        UPDATE ic
            SET sct_updated = 1
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
            ic.[column_id] = c.[column_id]
        WHERE 
                ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}
            -- some of connectors provide object type as null
            AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({objectTypes}))
            AND c.[status] = 'A'
            AND c.[source] = 'DBMS' -- compare only imported columns
            AND
            (
                    ISNULL([ic].[datatype],'') <> ISNULL([c].[datatype],'')
                OR ISNULL([ic].[data_length],'') <> ISNULL([c].[data_length],'')
                OR ISNULL([ic].[nullable],'') <> ISNULL([c].[nullable],'')
                OR ISNULL([ic].[default_value],'') <> ISNULL([c].[default_value],'')
                OR ISNULL([ic].[is_identity],'') <> ISNULL([c].[is_identity],'')
                OR ISNULL([ic].[is_computed],'') <> ISNULL([c].[is_computed],'')
                OR ISNULL([ic].[computed_formula],'') <> ISNULL([c].[computed_formula],'')
                OR ISNULL([ic].[path],'') <> ISNULL([c].[path],'')
                OR ISNULL([ic].[level],0) <> ISNULL([c].[level],0)
                OR ISNULL([ic].[item_type],'') <> ISNULL([c].[item_type],'')
                OR [ic].[name] <> [c].[name]
            );

        -- columns exists in tmp_import_columns but marked as deleted in columns, hence marked as inserted
        UPDATE ic
            SET sct_inserted = 1
        FROM
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
            ic.[column_id] = c.[column_id]
        WHERE 
                ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}
            -- some of connectors provide object type as null
            AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({objectTypes}))
            AND c.[status] = 'D'


        -- columns added in tmp_import_columns but created manually in columns, hence marked as ADDED
        UPDATE ic
            SET sct_inserted = 1
        FROM
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
            ic.[column_id] = c.[column_id]
        WHERE 
                ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}
            -- some of connectors provide object type as null
            AND (ic.[object_type] IS NULL OR ic.[object_type] IN ({objectTypes}))
            AND c.[source] = 'USER' -- created manually in repo;
            ";
        }

        /// <summary>
        /// Writes an 'UPDATED' row in columns_changes for each staging row with sct_updated = 1
        /// whose report carries the current update_id. The row pairs the imported values with the
        /// stored ones as before_ values. The before_ values are read from columns when the
        /// statement runs, so this must run before UpdateColumns overwrites them; otherwise both
        /// sides would be equal.
        /// </summary>
        public string InsertColumnsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            // When the schema_updates row for this update has type 'IMPORT', RETURN leaves the
            // batch and nothing is recorded. parent_id and before_parent_id both come from the
            // stored column, and table_schema and table_name come from the report.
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
            INSERT INTO [columns_changes]
            (
                [column_id],
                [report_id],
                [database_id],
                [table_schema],
                [table_name],
                [ordinal_position],
                [column_name],
                [path],
                [parent_id], 
                [level],
                [item_type],
                [datatype],
                [data_length],
                [nullable],
                [default_value],
                [is_identity],
                [is_computed],
                [computed_formula],
                [before_parent_id],
                [before_path],
                [before_level],
                [before_item_type],
                [before_ordinal_position],
                [before_column_name],
                [before_datatype],
                [before_data_length],
                [before_nullable],
                [before_default_value],
                [before_is_identity],
                [before_is_computed],
                [before_computed_formula],
                [operation],
                [valid_from],
                [update_id],
                [external_id],
                [before_external_id]
            )
            SELECT
                ic.[column_id],
                r.report_id,
                {databaseIdParam},
                r.[schema],
                r.[name],
                ic.ordinal_position,
                ic.[name],
                ic.[path],
                c.[parent_id],
                ic.[level],
                ic.[item_type],
                ic.[datatype],
                ic.[data_length],
                ic.[nullable],
                ic.[default_value],
                ic.[is_identity],
                ic.[is_computed],
                ic.[computed_formula],
                c.[parent_id], 
                c.[path],
                c.[level],
                c.[item_type],
                c.[ordinal_position],
                c.[name],
                c.[datatype],
                c.[data_length],
                c.[nullable],
                c.[default_value],
                c.[is_identity],
                c.[is_computed],
                c.[computed_formula],
                'UPDATED',
                GETDATE(),
                {updateIdParam},
                ic.[external_id],
                c.[external_id]
            FROM
                [tmp_import_columns] ic
            INNER JOIN [reports] r ON
                ic.[report_id] = r.report_id
            INNER JOIN [columns] c ON
                ic.[column_id] = c.[column_id]
            WHERE
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND ic.[sct_updated] = 1
                AND r.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Copies imported values onto the stored columns matched by column_id, for reports stamped
        /// with the current update_id. Each matched column is set active again and its source is
        /// forced to 'DBMS', so a 'USER' column becomes an imported one. Its update_id is set to
        /// the current import, which UpdateColumnsParentId and UpdateColumnsParentIdOnExternalId
        /// use to pick the columns to relink.
        /// </summary>
        public string UpdateColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter modifiedByParam, bool isCatalogImport = false) {
            // primary_key is 1 only when constraint_type is 'P', otherwise 0. Title and
            // description take the imported value only when the stored one is NULL or has
            // DATALENGTH 0, so a stored non-empty value is never replaced. description_source is
            // overwritten in every case. The output of
            // CustomFieldsStatementGenerator.GetUpdateFields continues the SET list after the
            // comma.
            return $@"
        UPDATE c
            SET
                [name] = ic.[name],
                [datatype] = ic.[datatype],
                [ordinal_position] = ic.[ordinal_position],
                [status] = 'A',
                [temp_sync_status] = 0,
                [data_length] = ic.[data_length],
                [primary_key] = CASE
                                    WHEN ic.[constraint_type] = 'P'
                                    THEN 1
                                    ELSE 0
                                END,
                [nullable] = ic.[nullable],
                [default_value] = ic.[default_value],
                [is_identity] = ic.[is_identity],
                [is_computed] = ic.[is_computed],
                [computed_formula] = ic.[computed_formula],
                [default_def] = ic.[default_def],
                [identity_def] = ic.[identity_def],
                [title] =       CASE
                                    WHEN c.[title] IS NULL
                                        OR DATALENGTH(c.[title]) = 0
                                    THEN ic.[title]
                                    ELSE c.[title]
                                END,
                [description] = CASE
                                    WHEN c.[description] IS NULL
                                        OR DATALENGTH(c.[description]) = 0
                                    THEN ic.[description]
                                    ELSE c.[description]
                                END,
                [description_source] = ic.[description_source],
                [source] = 'DBMS',
                [update_id] = {updateIdParam},
                [modified_by] = {modifiedByParam},
                [path] = ic.[path],
                [level] = ic.[level],
                [item_type] = ic.[item_type],
                [external_id] =  ic.[external_id],
                [parent_external_id] = ic.[parent_external_id],
                --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
                {Tools.CustomFieldsStatementGenerator.GetUpdateFields("[c]", "[ic]", false)}
            FROM 
                [columns] c
            INNER JOIN [reports] r ON
                c.[report_id] = r.[report_id]
            INNER JOIN [tmp_import_columns] ic ON
                ic.[column_id] IS NOT NULL
                AND c.[column_id] = ic.[column_id]
                AND r.[report_id] = ic.[report_id]
            WHERE 
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND r.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Copies custom field values from staging rows to matched columns, but only for fields
        /// linked to this database with update_values = 1 and column_visibility = 1. DISTINCT
        /// ensures a field name linked more than once is copied once. An empty result leaves the
        /// loop body unrun.
        /// </summary>
        public string UpdateColumnsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            // Each field name is used as a column identifier in both columns and
            // tmp_import_columns, so both tables need a column of that name. As in
            // InsertColumnsTmpHistoryChanges, the parameter values are concatenated into the EXEC
            // text because dynamic SQL cannot see the outer batch's parameters.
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
                AND cf.column_visibility = 1;

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE c
            SET
                c.'+@cf_name+' = [ic].'+@cf_name+'
            FROM 
                [columns] c
            INNER JOIN [reports] r ON
                c.[report_id] = r.[report_id]
            INNER JOIN [tmp_import_columns] ic ON
                    c.column_id = ic.column_id
                AND r.report_id = ic.[report_id]
            WHERE 
                    ic.[update_id] = '+{updateIdParam}+'
                AND ic.[database_id] = '+{databaseIdParam}+'
                AND r.[update_id] = '+{updateIdParam}+';
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
        }

        /// <summary>
        /// Inserts a new active column (status 'A', temp_sync_status 0) for each staging row that
        /// has a report but still no column_id, in reports stamped with the current update_id. The
        /// inner join skips rows whose report was not resolved. The same user fills created_by and
        /// modified_by. The new ids are not written back here;
        /// UpdateEmptyTmpColumnsObjectIdColumnId does that.
        /// </summary>
        public string InsertColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam) {
            // GetInsertFields(null) supplies the custom-field column names and
            // GetInsertFields("ic") the matching values from the staging alias. The two lists must
            // have the same length and order for the INSERT to line up. primary_key follows the
            // same 'P' rule as UpdateColumns.
            return $@"
        INSERT INTO [columns]
            (
                [report_id],
                [name],
                [ordinal_position],
                [description],
                [description_source],
                [datatype],
                [status],
                [temp_sync_status],
                [primary_key],
                [data_length],
                [nullable],
                [default_value],
                [is_identity],
                [is_computed],
                [computed_formula],
                [default_def],
                [identity_def],
                [update_id],
                [created_by], 
                [modified_by],
                [path],
                [level],
                [item_type],
                [title],
                [external_id],
                [parent_external_id],
                {Tools.CustomFieldsStatementGenerator.GetInsertFields(null)}
            )
            SELECT
                r.report_id,
                ic.name,
                ic.ordinal_position,
                ic.description,
                ic.description_source,
                ic.datatype,
                'A',
                0,
                CASE
                    WHEN ic.constraint_type = 'P'
                    THEN 1
                    ELSE 0
                END,
                ic.data_length,
                ic.nullable,
                ic.default_value,
                ic.is_identity,
                ic.is_computed,
                ic.computed_formula,
                ic.default_def,
                ic.identity_def,
                {updateIdParam},
                {userParam},
                {userParam},
                ic.path,
                ic.level,
                ic.item_type,
                ic.title,
                ic.external_id,
                ic.parent_external_id,
                {Tools.CustomFieldsStatementGenerator.GetInsertFields("ic")}
            FROM
                [tmp_import_columns] ic
            INNER JOIN [reports] r ON
                ic.[report_id] = r.report_id
            WHERE
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND	ic.[column_id] IS NULL
                AND r.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Links columns without external ids to their parent in the same report by comparing the
        /// child's path with the parent's position. A child at level 2 needs a path equal to the
        /// parent's name; deeper down, the path must equal the parent's path + '.' + the parent's
        /// name. Example: child 'city' at level 2 with path 'address' matches the column named
        /// 'address', and 'zip' at level 3 with path 'address.city' matches 'city' whose path is
        /// 'address'. A column with a NULL path never matches, since = with NULL is not true.
        /// </summary>
        public string UpdateColumnsParentId(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam) {
            // Only columns stamped with the current update_id, in reports of this import and
            // database, are relinked. Columns with any external_id or parent_external_id are
            // skipped here. modified_by records the user.
            return $@"
        UPDATE c
        SET		
            [parent_id] = parent_col.column_id,
            [modified_by] = {userParam}
        FROM 
            [columns] c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        INNER JOIN [columns] parent_col ON
            r.[report_id] = parent_col.[report_id]
            AND c.[path] = CASE
                                WHEN c.level - 1 = 1
                                THEN parent_col.[name]
                                ELSE parent_col.path + '.' + parent_col.name
                            END
        WHERE 
                c.[update_id] = {updateIdParam}
            AND r.[update_id] = {updateIdParam}
            AND r.[database_id] = {databaseIdParam}
            AND c.[external_id] IS NULL
            AND c.[parent_external_id] IS NULL;
        ";
        }

        /// <summary>
        /// Links each column that carries a parent_external_id to the column in the same report
        /// whose external_id equals it. Like UpdateColumnsParentId, it touches only columns stamped
        /// with the current update_id in reports of this import. A parent_external_id with no
        /// matching column leaves parent_id unchanged.
        /// </summary>
        public string UpdateColumnsParentIdOnExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam) {
            return $@"
        UPDATE c
        SET		
            [parent_id] = parent_col.column_id,
            [modified_by] = {userParam}
        FROM 
            [columns] c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        INNER JOIN [columns] parent_col ON
            r.[report_id] = parent_col.[report_id]
            AND c.[parent_external_id] = parent_col.[external_id]
        WHERE 
                c.[update_id] = {updateIdParam}
            AND r.[update_id] = {updateIdParam}
            AND r.[database_id] = {databaseIdParam}
            AND c.[parent_external_id] IS NOT NULL
        ";
        }

        /// <summary>
        /// Soft-deletes imported columns that the current import no longer contains. This update's
        /// staging rows that have a resolved report are copied into #tmp_reports_cols and indexed
        /// for the two lookups. Dropping the temp table first and again at the end lets the batch
        /// run more than once on one connection.
        /// </summary>
        public string SoftDeleteColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam) {
            // A stored column survives if it matches a staging row by name and path or by
            // external_id plus parent_external_id. The name-and-path match counts only staging
            // rows without an external_id and treats two NULL paths as equal; the external-id
            // match uses COALESCE so NULL and '' are equal. Only 'DBMS' columns not already 'D',
            // in reports stamped with the current update_id, are marked. Marked rows get the
            // current update_id, which InsertColumnsChangesOnSoftDeletion and
            // MergeObjectsChangesOnColumnsChanged use to find them. Example: a stored 'fax' with
            // no staging row of that name or external id becomes 'D'.
            return $@"
        IF OBJECT_ID('tempdb..#tmp_reports_cols') IS NOT NULL 
            DROP TABLE #tmp_reports_cols;

        SELECT
            [name],
            [parent_external_id],
            [external_id],
            [report_id],
            [path]
        INTO
            #tmp_reports_cols
        FROM
            [tmp_import_columns] ic
        WHERE
                ic.[update_id] = {updateIdParam}
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[report_id] IS NOT NULL;

        CREATE INDEX tmp_reports_cols_name ON #tmp_reports_cols ([name], [report_id]) INCLUDE([path]);
        CREATE INDEX tmp_reports_cols_external_id ON #tmp_reports_cols ([external_id], [parent_external_id], [report_id]);

        UPDATE c
        SET
            c.[status] = 'D',
            c.[update_id] = {updateIdParam},
            c.[modified_by] = {userParam}
        FROM
            columns c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        LEFT JOIN #tmp_reports_cols ic1 ON
            c.[report_id] = ic1.[report_id]
            AND ic1.[external_id] IS NULL
            AND c.[name] = ic1.[name]
            AND ((c.[path] IS NULL AND ic1.[path] IS NULL) OR c.[path] = ic1.[path])
        LEFT JOIN #tmp_reports_cols ic2 ON
            c.[report_id] = ic2.[report_id]
            AND c.[external_id] = ic2.[external_id]
            AND COALESCE(c.[parent_external_id], '') = COALESCE(ic2.[parent_external_id], '')
        WHERE
            r.[update_id] = {updateIdParam}
            AND c.[status] != 'D'
            AND c.[source] = 'DBMS'
            AND ic1.[name] IS NULL
            AND ic2.[external_id] IS NULL;

        IF OBJECT_ID('tempdb..#tmp_reports_cols') IS NOT NULL 
            DROP TABLE #tmp_reports_cols;
        ";
        }

        /// <summary>
        /// Gives the staging rows still without a column_id the id of the column now stored for
        /// them; run after InsertColumns, this picks up the ids just inserted. It uses the same two
        /// matches as UpdateTmpColumnsObjectIdColumnId: external_id with parent_external_id first,
        /// then name and path only when external_id is NULL. Only rows whose column_id was NULL are
        /// touched, so sct_inserted = 1 marks exactly the rows resolved here.
        /// InsertColumnsChangesOnInsert and MergeObjectsChangesOnColumnsChanged then report those
        /// rows as added.
        /// </summary>
        public string UpdateEmptyTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            return $@"
        -- try to find column_id on external_id
        UPDATE ic
            SET 
                column_id = c.column_id,
                sct_inserted = 1
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
                ic.[external_id] = c.[external_id]
            AND COALESCE(ic.[parent_external_id], '') = COALESCE(c.[parent_external_id], '')
            AND ic.[report_id] = c.[report_id]
        WHERE 
                ic.column_id IS NULL
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}


        -- try to find column_id on name and schema
        UPDATE ic
            SET 
                column_id = c.column_id,
                sct_inserted = 1
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
                ic.[name] = c.[name]
            AND ISNULL(ic.[path],'') = ISNULL(c.[path],'')
            AND ic.[report_id] = c.[report_id]
        WHERE 
                ic.column_id IS NULL
            AND ic.[external_id] IS NULL-- update on name only if external_id is null
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}
        ";
        }

        /// <summary>
        /// Fills row_id of the queued history rows for table 'columns' with the column_id of their
        /// staging row, linked through tmp_table_row_id = ic.id. Staging rows still without a
        /// column_id are skipped, so the result is complete only once new columns have their ids.
        /// </summary>
        public string UpdateColumnRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            return $@"
        UPDATE tc
            SET tc.row_id = ic.column_id
        FROM 
            tmp_changes_history tc
        INNER JOIN tmp_import_columns ic ON
            tc.tmp_table_row_id = ic.id
        WHERE
                tc.[table] = 'columns'
            AND ic.column_id IS NOT NULL
            AND	tc.[update_id] = {updateIdParam}
            AND tc.[database_id] = {databaseIdParam}
        ";
        }

        /// <summary>
        /// Writes an 'ADDED' row in columns_changes for each staging row with sct_inserted = 1 in
        /// reports stamped with the current update_id. Values come from the staging row, and
        /// parent_id is read from the stored column when the statement runs. As with the update
        /// log, nothing is written when the update's schema_updates type is 'IMPORT'.
        /// </summary>
        public string InsertColumnsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            // The inner join on columns needs the staging row's column_id, so unresolved rows
            // produce no entry. The entry has no before_ values.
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
            INSERT INTO [columns_changes]
            (
                [column_id],
                [report_id],
                [database_id],
                [table_schema],
                [table_name],
                [ordinal_position],
                [column_name],
                [path],
                [parent_id], 
                [level],
                [item_type],
                [datatype],
                [data_length],
                [nullable],
                [default_value],
                [is_identity],
                [is_computed],
                [computed_formula],
                [operation],
                [valid_from],
                [update_id],
                [external_id]
            )
            SELECT
                ic.[column_id],
                r.report_id,
                {databaseIdParam},
                r.[schema],
                r.[name],
                ic.ordinal_position,
                ic.[name],
                ic.[path],
                c.[parent_id],
                ic.[level],
                ic.[item_type],
                ic.[datatype],
                ic.[data_length],
                ic.[nullable],
                ic.[default_value],
                ic.[is_identity],
                ic.[is_computed],
                ic.[computed_formula],
                'ADDED',
                GETDATE(),
                {updateIdParam},
                ic.[external_id]
            FROM
                [tmp_import_columns] ic
            INNER JOIN [reports] r ON
                ic.[report_id] = r.[report_id]
            INNER JOIN [columns] c ON
                ic.[column_id] = c.[column_id]
            WHERE
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND ic.[sct_inserted] = 1
                AND r.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Writes a 'DELETED' row in columns_changes for every column with status 'D' stamped with
        /// the current update_id in reports of this import, taking all values from the stored
        /// column. It finds the rows that SoftDeleteColumns marked, so it must run after that step.
        /// </summary>
        public string InsertColumnsChangesOnSoftDeletion(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            // The current update_id separates columns deleted by this import from columns deleted
            // earlier. Those keep an older update_id, because SoftDeleteColumns skips columns
            // already marked 'D'.
            return $@"
        INSERT INTO [columns_changes]
        (
            [column_id],
            [report_id],
            [database_id],
            [table_schema],
            [table_name],
            [ordinal_position],
            [column_name],
            [path],
            [parent_id], 
            [level],
            [item_type],
            [datatype],
            [data_length],
            [nullable],
            [default_value],
            [is_identity],
            [is_computed],
            [computed_formula],
            [operation],
            [valid_from],
            [update_id],
            [external_id]
        )
        SELECT
            c.[column_id],
            r.[report_id],
            {databaseIdParam},
            r.[schema],
            r.[name],
            c.ordinal_position,
            c.[name],
            c.[path],
            c.[parent_id],
            c.[level],
            c.[item_type],
            c.[datatype],
            c.[data_length],
            c.[nullable],
            c.[default_value],
            c.[is_identity],
            c.[is_computed],
            c.[computed_formula],
            'DELETED',
            GETDATE(),
            {updateIdParam},
            c.[external_id]
        FROM
            [columns] c
        INNER JOIN [reports] r ON
            c.[report_id] = r.[report_id]
        WHERE
        -- insert columns that were deleted during current import
                c.[update_id] = {updateIdParam}
            AND c.[status] = 'D'
            AND r.[database_id] = {databaseIdParam}
            AND r.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Marks each report whose columns were added, changed or deleted in this import in
        /// reports_changes. A temp table gathers one row per staging row flagged sct_inserted or
        /// sct_updated, and one per column soft-deleted in this import. Each row carries the
        /// report's name, schema, type and external_id. Nothing happens when the update's
        /// schema_updates type is 'IMPORT'.
        /// </summary>
        public string MergeObjectsChangesOnColumnsChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam) {
            // SELECT DISTINCT collapses the many rows of one report into one, because both sources
            // fill every column from the report and the given ids; MERGE rejects updating one
            // target row from several source rows. Matching is on report_id and update_id, with
            // ISNULL treating a NULL update_id as 0. A report without an entry gets a new
            // 'UPDATED' row with has_columns_changes = 1. An existing entry, whatever its
            // operation, only gets has_columns_changes set to 1.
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
            IF OBJECT_ID('tempdb..#temp_columns_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_columns_changes;

            -- Add rows for updated/inserted columns
            SELECT
                ic.update_id,
                ic.report_id,
                r.[object_type],
                ic.database_id,
                r.[name] AS [object_name],
                r.[schema] AS [object_schema],
                r.[external_id] AS object_external_id
            INTO 
                #temp_columns_changes
            FROM
                [tmp_import_columns] ic
            INNER JOIN [reports] r ON
                ic.[report_id] = r.[report_id]
            WHERE
                    ic.update_id = {updateIdParam}
                AND ic.database_id = {databaseIdParam}
                AND (ic.sct_inserted = 1 OR ic.sct_updated = 1);

            -- Add rows for deleted columns
            INSERT INTO #temp_columns_changes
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
                r.[name] as [object_name],
                r.[schema],
                r.[external_id]
            FROM
                [columns] c
            INNER JOIN [reports] r ON
                c.[report_id] = r.report_id
            WHERE
            -- insert columns that were deleted during current import
                    c.[update_id] = {updateIdParam}
                AND c.[status] = 'D'
                AND r.[database_id] = {databaseIdParam}
                AND r.[update_id] = {updateIdParam};


            MERGE [reports_changes] AS [target]
            USING (SELECT DISTINCT * FROM #temp_columns_changes) AS [source]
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
                has_columns_changes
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
                has_columns_changes = 1;
            

            IF OBJECT_ID('tempdb..#temp_columns_changes') IS NOT NULL
                DROP TABLE tempdb..#temp_columns_changes;
        END;
        ";
        }

    }
}
