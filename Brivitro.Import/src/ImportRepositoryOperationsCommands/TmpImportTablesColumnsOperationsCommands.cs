/*
 * Builds T-SQL batch text for the column phase of a schema import, which reconciles rows staged in
 * tmp_import_columns with the columns, tables, columns_changes, tables_changes and
 * tmp_changes_history tables. Every method only returns a string. Each SqlParameter is
 * interpolated through its ToString, which yields the parameter name, so the caller has to attach
 * parameters with those names to the command that runs the text. The batches share state through
 * the staging rows: the table_id and column_id resolved on them, and the sct_updated and
 * sct_inserted flags, decide which later batches touch which rows. Several batches read repository
 * values that others overwrite, so the order in which they run changes the result.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    /// <summary>
    /// Implements ITmpImportColumnsOperationsCommands with no fields, so one instance can build
    /// text for any number of databases and updates.
    /// </summary>
    public class TmpImportTablesColumnsOperationsCommands : ITmpImportColumnsOperationsCommands
    {
        /// <summary>
        /// Turns empty external ids of repository columns into NULL. The IS NULL tests that choose
        /// path-based parent linking in UpdateColumnsParentId then also treat blank ids as missing.
        /// </summary>
        public string UpdateColumnsEmptyExternalId(SqlParameter databaseIdParam)
        {
            // Columns are limited to the given database only through their table. Empty external
            // ids on staged rows in tmp_import_columns are not touched by this statement.
            return
                $@"
        UPDATE
            c
        SET
            c.[external_id] = NULL
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        WHERE
                t.[database_id] = {databaseIdParam}
            -- enough check for any whitespaces as sql server ignores trailing whitespaces
            AND	c.[external_id] = '';";
        }

        /// <summary>
        /// Does the same for parent_external_id. A blank parent id is not NULL, so without this a
        /// column would be left out of the path-based linking in UpdateColumnsParentId and sent to
        /// the external-id branch in UpdateColumnsParentIdOnExternalId instead.
        /// </summary>
        public string UpdateColumnsEmptyParentExternalId(SqlParameter databaseIdParam)
        {
            return
                $@"
        UPDATE
            c
        SET
            c.[parent_external_id] = NULL
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        WHERE
                t.[database_id] = {databaseIdParam}
            AND	c.[parent_external_id] = ''
            -- enough check for any whitespaces as sql server ignores trailing whitespaces";
        }

        /// <summary>
        /// Resolves table_id and then column_id on the staged rows of one update and database. It
        /// fills only values that are still NULL, so running it again leaves rows that are already
        /// resolved unchanged. objectTypes is placed verbatim inside IN (...), so it must already
        /// be a comma-separated list of SQL literals or parameter names. A staged row with a NULL
        /// object_type passes that filter and matches tables of any type.
        /// </summary>
        public string UpdateTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            string objectTypes)
        {
            // update on external_id is prioritised versus update on name and schema
            return $@"
        --try to get table_id on external_id
        UPDATE 
            [tmp_import_columns]
        SET
            [table_id] = t.table_id 
        FROM 
            [tmp_import_columns] ic 
        INNER JOIN [tables] t ON
                ic.[object_external_id] = t.[external_id]
            -- some of connectors provide object type as null
            AND	(ic.[object_type] IS NULL OR ic.[object_type] = t.[object_type])
            AND ic.[database_id] = t.[database_id]
        WHERE
                ic.[table_id] IS NULL
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}
            AND (ic.[object_type] IS NULL OR ic.object_type IN ({objectTypes}))


        --try to get table_id on name and schema
        UPDATE 
            [tmp_import_columns]
        SET
            [table_id] = t.table_id 
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [tables] t ON
                ic.[object_name] = t.[name]
            AND COALESCE(ic.[object_schema], '') = COALESCE(t.[schema], '')
            -- some of connectors provide object type as null
            AND	(ic.[object_type] IS NULL OR ic.[object_type] = t.[object_type])
            AND ic.[database_id] = t.[database_id]
        WHERE
                ic.[table_id] IS NULL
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
            AND c.[table_id] = ic.[table_id]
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
            AND c.[table_id] = ic.[table_id]
        WHERE
                ic.[column_id] IS NULL
            AND ic.[external_id] IS NULL -- update on name only if external_id is null
            AND	ic.update_id = {updateIdParam}
            AND ic.database_id = {databaseIdParam}";
        }

        /// <summary>
        /// Records in tmp_changes_history one row per staged column and per tracked field listed in
        /// history_changes_columns. A row is written where the import brings a non-empty value and
        /// the repository holds NULL or zero-length data. A staged row with no repository match
        /// counts as empty because of the LEFT JOIN. row_id is left NULL for
        /// UpdateColumnRowIdTmpHistoryChanges to fill later. Because the batch compares against the
        /// current repository values, it sees the pre-import state only while it runs before
        /// UpdateColumns and InsertColumns.
        /// </summary>
        public string InsertColumnsTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter userIdParam, SqlParameter productParam, SqlParameter productVersionParam)
        {
            // The cursor turns each tracked field name into dynamic SQL. The name is spliced in as
            // a column identifier of both tmp_import_columns and columns, so each listed name must
            // exist in both tables. Parameter values are concatenated into the text, with product
            // and version wrapped in quotes. Example: for a field title, a staged title 'Customer
            // id' against a NULL repository title yields one row with column 'title' and value
            // 'Customer id', while a repository title that is already set yields nothing. Only
            // staged rows whose table carries this update_id are considered.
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
            INNER JOIN [tables] t ON
                ic.[table_id] = t.table_id
            WHERE 
                    ic.[update_id] = '+{updateIdParam}+'
                AND ic.[database_id] = '+{databaseIdParam}+'
                AND t.[update_id] = '+{updateIdParam}+'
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
        /// Sets the staging flags that later batches select on. sct_updated drives
        /// InsertColumnsChangesOnUpdate, sct_inserted drives InsertColumnsChangesOnInsert, and both
        /// feed MergeObjectsChangesOnColumnsChanged. All three statements inner join on column_id,
        /// so only staged rows that were already matched to a repository column can be flagged
        /// here.
        /// </summary>
        public string UpdateSctFlags(SqlParameter databaseIdParam, SqlParameter updateIdParam, string objectTypes)
        {
            // In the first statement ISNULL maps a missing value to '' (or to 0 for level), so
            // NULL against an empty value is not a change. name is compared directly, so a NULL on
            // either side never counts. Example: staged datatype 'nvarchar' against repository
            // 'varchar' sets sct_updated, but NULL against '' does not. The second and third
            // statements mark matches to deleted columns and to user-created columns as inserted.
            // A row matching a deleted user-created column is set by both statements and stays 1.
            return
                $@"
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
        /// Writes one UPDATED row into columns_changes for each staged column flagged sct_updated.
        /// The imported values are paired with the current repository values, which become the
        /// before_* values. The batch has to run before UpdateColumns overwrites those repository
        /// values; otherwise the before and after values would be identical.
        /// </summary>
        public string InsertColumnsChangesOnUpdate(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // RETURN leaves the whole batch when the update has type 'IMPORT', so nothing is
            // written for that update. The ELSE branch runs in every other case, including when
            // schema_updates has no row for the id.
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
                [table_id],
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
                t.table_id,
                {databaseIdParam},
                t.[schema],
                t.[name],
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
            INNER JOIN [tables] t ON
                ic.[table_id] = t.table_id
            INNER JOIN [columns] c ON
                ic.[column_id] = c.[column_id]
            WHERE
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND ic.[sct_updated] = 1
                AND t.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Overwrites matched repository columns with the imported definition, for tables touched
        /// by this update. status becomes 'A', so a soft-deleted column comes back, and source
        /// becomes 'DBMS', so a user-created column is taken over by the import. title and
        /// description keep any existing non-empty text and take the imported text only when empty.
        /// isCatalogImport is only passed through to
        /// CustomFieldsStatementGenerator.GetUpdateFields.
        /// </summary>
        public string UpdateColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter modifiedByParam, bool isCatalogImport = false)
        {
            // primary_key is 1 only when constraint_type is 'P'; any other value, NULL included,
            // gives 0. The SET list ends with a comma before the generated custom-field text, so
            // that text has to supply at least one assignment for the statement to be valid.
            return
                $@"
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
            {CustomFieldsStatementGenerator.GetUpdateFields("[c]", "[ic]", isCatalogImport)}
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [tmp_import_columns] ic ON
            ic.[column_id] IS NOT NULL
            AND c.[column_id] = ic.[column_id]
            AND t.[table_id] = ic.[table_id]
        WHERE 
                ic.[update_id] = {updateIdParam}
            AND ic.[database_id] = {databaseIdParam}
            AND t.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Copies imported custom-field values onto matched columns, one field at a time. The
        /// fields are the distinct names enabled for this database with update_values = 1 and
        /// column_visibility = 1. Unlike the title handling in UpdateColumns, each listed field is
        /// overwritten even when the staged value is NULL.
        /// </summary>
        public string UpdateColumnsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // Each field name becomes a column identifier in the dynamic UPDATE, so it must exist
            // in both columns and tmp_import_columns. The parameter values are concatenated into
            // the text. Staged rows without a column_id drop out through the join on column_id.
            return
                $@"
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
                c.'+@cf_name+' = ic.'+@cf_name+'
            FROM
                [columns] c
            INNER JOIN [tables] t ON
                c.table_id = t.table_id
            INNER JOIN [tmp_import_columns] ic ON
                c.column_id = ic.column_id
                AND t.table_id = ic.[table_id]
            WHERE
                    ic.[update_id] = '+{updateIdParam}+'
                AND ic.[database_id] = '+{databaseIdParam}+'
                AND t.[update_id] = '+{updateIdParam}+'
            ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
        }

        /// <summary>
        /// Inserts each staged row whose column_id is still NULL after resolution as a new active
        /// column of its table, with created_by and modified_by both set to userParam.
        /// GetInsertFields(null) supplies the target column names and GetInsertFields("ic") the
        /// matching values, so the two calls must list the same fields in the same order. Staged
        /// rows with no table_id, or whose table does not carry this update_id, are skipped by the
        /// join and the filter.
        /// </summary>
        public string InsertColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
        {
            // The new column ids are not written back to staging here.
            // UpdateEmptyTmpColumnsObjectIdColumnId links them afterwards, and the ADDED change
            // rows and the history row_id depend on that link.
            return
                $@"
        INSERT INTO [columns]
        (
            [table_id],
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
            {CustomFieldsStatementGenerator.GetInsertFields(null)}
        )
        SELECT
            t.table_id,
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
            {CustomFieldsStatementGenerator.GetInsertFields("ic")}
        FROM
            [tmp_import_columns] ic
        INNER JOIN [tables] t ON
            ic.[table_id] = t.table_id
        WHERE
                ic.[update_id] = {updateIdParam}
            AND ic.[database_id] = {databaseIdParam}
            AND	ic.[column_id] IS NULL
            AND t.[update_id] = {updateIdParam};
        ";
        }

        /// <summary>
        /// Links nested columns that have neither external_id nor parent_external_id to their
        /// parent through the dotted path. Only columns that carry this update_id are updated, and
        /// level 1 columns are never touched. The batch expects blank ids to have been turned into
        /// NULL by UpdateColumnsEmptyExternalId and UpdateColumnsEmptyParentExternalId.
        /// </summary>
        public string UpdateColumnsParentId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter userParam)
        {
            // A level 2 column with path 'address' gets the column named 'address' that has no
            // path. A level 3 column with path 'address.geo' gets the column named 'geo' whose
            // path is 'address'. Under the default null-concatenation setting, a parent with a
            // NULL path makes the expression in the second statement NULL, so such a parent never
            // matches there. The parent does not need to carry this update_id.
            return
                $@"
        -- Update columns of the second level - parent path must be empty on inner join.
        UPDATE c
        SET		
            [parent_id] = parent_col.column_id,
            [modified_by] = {userParam}
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [columns] parent_col ON
            parent_col.[table_id] = c.[table_id]
            AND parent_col.[name] = c.[path]
            AND (parent_col.[path] is null OR parent_col.[path] = '') 
        WHERE 
                c.[update_id] = {updateIdParam}
            AND t.[update_id] = {updateIdParam}
            AND t.[database_id] = {databaseIdParam}
            AND c.[external_id] IS NULL
            AND c.[parent_external_id] IS NULL
            AND c.[level] - 1 = 1;

        -- Update the rest of the columns.
        UPDATE c
        SET		
            [parent_id] = parent_col.column_id,
            [modified_by] = {userParam}
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [columns] parent_col ON
            c.[table_id] = parent_col.[table_id]
            AND c.[path] = parent_col.[path] + '.' + parent_col.[name]
        WHERE 
                c.[update_id] = {updateIdParam}
            AND t.[update_id] = {updateIdParam}
            AND t.[database_id] = {databaseIdParam}
            AND c.[external_id] IS NULL
            AND c.[parent_external_id] IS NULL
            AND c.[level] - 1 > 1;
        ";
        }

        /// <summary>
        /// Links columns that carry both an external_id and a parent_external_id to the column of
        /// the same table whose external_id equals that parent id. A column with only one of the
        /// two ids is handled neither here nor by the path-based UpdateColumnsParentId.
        /// </summary>
        public string UpdateColumnsParentIdOnExternalId(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter userParam)
        {
            // If several columns of the table share the parent external id, UPDATE ... FROM takes
            // the value from one of them in no defined order.
            return
                $@"
        UPDATE c
        SET		
            [parent_id] = parent_col.column_id,
            [modified_by] = {userParam}
        FROM 
            [columns] c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [columns] parent_col ON
            t.[table_id] = parent_col.[table_id]
            AND c.[parent_external_id] = parent_col.[external_id]
        WHERE 
                c.[update_id] = {updateIdParam}
            AND t.[update_id] = {updateIdParam}
            AND t.[database_id] = {databaseIdParam}
            AND c.[external_id] IS NOT NULL
            AND c.[parent_external_id] IS NOT NULL;
        ";
        }

        /// <summary>
        /// Soft-deletes DBMS-sourced columns of tables touched by this update that no staged row
        /// matches any more. It sets status 'D' and stamps update_id and modified_by, which
        /// InsertColumnsChangesOnSoftDeletion and MergeObjectsChangesOnColumnsChanged select on.
        /// User-created columns and columns that are already deleted are left unchanged.
        /// </summary>
        public string SoftDeleteColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
            SqlParameter userParam)
        {
            // The staged rows are first copied into an indexed temp table, which is dropped at the
            // start in case the session still holds one. A repository column survives if a staged
            // row without external_id has the same table, name and path (two NULL paths count as
            // equal), or if a staged row has the same table and external_id. Example: a repository
            // column 'email' with no external_id is deleted when the import sends 'email' only
            // with an external_id, because the name match ignores staged rows that carry one.
            return $@"
        IF OBJECT_ID('tempdb..#tmp_cols') IS NOT NULL 
            DROP TABLE #tmp_cols;

        SELECT
            [name],
            [external_id],
            [table_id],
            [path]
        INTO
            #tmp_cols
        FROM
            [tmp_import_columns] ic
        WHERE
                ic.[update_id] = {updateIdParam}
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[table_id] IS NOT NULL;

        CREATE INDEX tmp_cols_name ON #tmp_cols ([name], [table_id]) INCLUDE([path]);
        CREATE INDEX tmp_cols_external_id ON #tmp_cols ([external_id], [table_id]);

        UPDATE c
        SET
            c.[status] = 'D',
            c.[update_id] = {updateIdParam},
            c.[modified_by] = {userParam}
        FROM
            columns c
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        LEFT JOIN #tmp_cols ic1 ON
            c.[table_id] = ic1.[table_id]
            AND ic1.[external_id] IS NULL
            AND c.[name] = ic1.[name]
            AND ((c.[path] IS NULL AND ic1.[path] IS NULL) OR c.[path] = ic1.[path])
        LEFT JOIN #tmp_cols ic2 ON
            c.[table_id] = ic2.[table_id]
            AND c.[external_id] = ic2.[external_id]
        WHERE
            t.[update_id] = {updateIdParam}
            AND c.[status] != 'D'
            AND c.[source] = 'DBMS'
            AND ic1.[name] IS NULL
            AND ic2.[external_id] IS NULL;

        IF OBJECT_ID('tempdb..#tmp_cols') IS NOT NULL 
            DROP TABLE #tmp_cols;
        ";
        }

        /// <summary>
        /// Links staged rows that still have no column_id to any repository column they now match:
        /// first by external_id within the table, then, for rows without one, by name and path.
        /// After InsertColumns this picks up the columns it just created. Each row linked here gets
        /// sct_inserted = 1, which InsertColumnsChangesOnInsert and
        /// MergeObjectsChangesOnColumnsChanged select on. The column_id set here is what
        /// UpdateColumnRowIdTmpHistoryChanges copies into row_id.
        /// </summary>
        public string UpdateEmptyTmpColumnsObjectIdColumnId(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // update on external_id is prioritised versus update on name
            return $@"
        --try to get column_id on external_id
        UPDATE ic
        SET 
            column_id = c.column_id,
            sct_inserted = 1
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
                ic.[external_id] = c.[external_id]
            AND ic.[table_id] = c.[table_id]
        WHERE 
                ic.column_id IS NULL
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}



        UPDATE ic
        SET 
            column_id = c.column_id,
            sct_inserted = 1
        FROM 
            [tmp_import_columns] ic
        INNER JOIN [columns] c ON
                ic.[name] = c.[name]
            AND ISNULL(ic.[path],'') = ISNULL(c.[path],'')
            AND ic.[table_id] = c.[table_id]
        WHERE 
                ic.column_id IS NULL
            AND ic.[external_id] IS NULL -- update on name only if external_id is null
            AND ic.[database_id] = {databaseIdParam}
            AND ic.[update_id] = {updateIdParam}
        ";
        }

        /// <summary>
        /// Replaces the NULL row_id of this update's column history rows with the column id
        /// resolved on the staged row they came from, joined through tmp_table_row_id = id. History
        /// rows whose staged row still has no column_id keep a NULL row_id.
        /// </summary>
        public string UpdateColumnRowIdTmpHistoryChanges(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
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
        /// Writes an ADDED row to columns_changes for each staged row flagged sct_inserted. Values
        /// come from staging, but parent_id comes from the repository row, so it reflects parent
        /// linking only if that ran earlier. Like InsertColumnsChangesOnUpdate, it writes nothing
        /// when the update has type 'IMPORT', and report_id is always NULL.
        /// </summary>
        public string InsertColumnsChangesOnInsert(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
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
                [table_id],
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
                [external_id],
                [report_id]
            )
            SELECT
                ic.[column_id],
                t.table_id,
                {databaseIdParam},
                t.[schema],
                t.[name],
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
                ic.[external_id],
                null
            FROM
                [tmp_import_columns] ic
            INNER JOIN [tables] t ON
                ic.[table_id] = t.table_id
            INNER JOIN [columns] c ON
                ic.[column_id] = c.[column_id]
            WHERE
                    ic.[update_id] = {updateIdParam}
                AND ic.[database_id] = {databaseIdParam}
                AND ic.[sct_inserted] = 1
                AND t.[update_id] = {updateIdParam};
        END
        ";
        }

        /// <summary>
        /// Writes a DELETED row for each column of this database that carries this update's id with
        /// status 'D'. After SoftDeleteColumns this covers the columns it just removed, and every
        /// value comes from the repository row. Unlike the ADDED and UPDATED variants it has no
        /// 'IMPORT' check, so it writes rows for every update type.
        /// </summary>
        public string InsertColumnsChangesOnSoftDeletion(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            return $@"
        INSERT INTO [columns_changes]
        (
            [column_id],
            [table_id],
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
            t.table_id,
            {databaseIdParam},
            t.[schema],
            t.[name],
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
        INNER JOIN [tables] t ON
            c.[table_id] = t.table_id
        WHERE
        -- insert columns that were deleted during current import
                c.[update_id] = {updateIdParam}
            AND c.[status] = 'D'
            AND t.[database_id] = {databaseIdParam}
            AND t.[update_id] = {updateIdParam};
        ";
        }


        /// <summary>
        /// Marks in tables_changes each table of this update that gained, changed or lost a column.
        /// It inserts an UPDATED row with has_columns_changes = 1, or sets that flag on an existing
        /// row for the same table and update. It reads the sct flags and the soft-deleted rows, so
        /// its result depends on running after UpdateSctFlags,
        /// UpdateEmptyTmpColumnsObjectIdColumnId and SoftDeleteColumns.
        /// </summary>
        public string MergeObjectsChangesOnColumnsChanged(SqlParameter databaseIdParam, SqlParameter updateIdParam)
        {
            // The temp table gets one row per affected column, so the same table can appear many
            // times. SELECT DISTINCT reduces these to one row per table and update, because MERGE
            // raises an error when several source rows match the same target row. Example: two
            // changed columns and one deleted column of table 7 give three temp rows but one MERGE
            // source row.
            return
                $@"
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
                ic.table_id,
                t.[object_type],
                ic.database_id,
                t.[name] AS [object_name],
                t.[schema] AS [object_schema],
                t.[external_id] AS object_external_id
            INTO 
                #temp_columns_changes
            FROM
                [tmp_import_columns] ic
            INNER JOIN [tables] t ON
                t.[table_id] = ic.[table_id]
            WHERE
                    ic.update_id = {updateIdParam}
                AND ic.database_id = {databaseIdParam}
                AND (ic.sct_inserted = 1 OR ic.sct_updated = 1);

            -- Add rows for deleted columns
            INSERT INTO #temp_columns_changes
            (
                update_id,
                table_id,
                object_type,
                database_id,
                [object_name],
                [object_schema],
                object_external_id
            )
            SELECT
                {updateIdParam},
                t.table_id,
                t.object_type,
                {databaseIdParam},
                t.[name],
                t.[schema],
                t.[external_id]
            FROM
                [columns] c
            INNER JOIN [tables] t ON
                c.[table_id] = t.table_id
            WHERE
            -- insert columns that were deleted during current import
                    c.[update_id] = {updateIdParam}
                AND c.[status] = 'D'
                AND t.[database_id] = {databaseIdParam}
                AND t.[update_id] = {updateIdParam};


            MERGE [tables_changes] AS [target]
            USING (SELECT DISTINCT * FROM #temp_columns_changes) AS [source]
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
                external_id,
                operation,
                has_columns_changes
            )
            VALUES
            (
                source.update_id,
                source.table_id,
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
