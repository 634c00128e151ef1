/*
 * Builds T-SQL text that syncs unique constraints staged in tmp_import_unique_constraints into
 * unique_constraints for one database and one import run. Each method only returns a string; the
 * SqlParameter objects are interpolated through ToString, which yields the parameter name, so the
 * caller must add those same parameters to the command that runs the text. Staged rows are matched
 * to tables by name, schema (null treated as empty), optional object type and database, and only
 * tables stamped with the current update_id take part. The four statements insert new constraints,
 * soft-delete vanished ones, refresh matched ones and copy selected custom field columns.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands;
public class TmpImportUniqueConstraintsOperationsCommands : ITmpImportUniqueConstraintsOperationsCommands
{
    #region TMP_IMPORT UNIQUE_CONSTRAINT TO EXISTING UNIQUE CONSTRAINTSs IN REPOSITORY
    /// <summary>
    /// The LEFT JOIN with unique_constraint_id IS NULL keeps only staged constraints that have no
    /// row with the same name on that table, whatever its status, so a row already marked 'D'
    /// blocks a new insert and is instead reactivated to 'A' by UpdateUniqueConstraints. The
    /// custom-field helper is called twice: once with null for the target column list, and once
    /// with the iuc alias for the selected values.
    /// </summary>
    public string InsertUniqueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        // A staged row with a null object_type matches a table of any type, and a null schema on
        // either side matches an empty one because both COALESCE to ''.
        return
        $@"
        INSERT INTO [unique_constraints]
        (
            [name],
            [table_id],
            [source],
            [primary_key],
            [status],
            [temp_sync_status],
            [description],
            [disabled],
            [update_id],
            [created_by],
            [modified_by],
            {CustomFieldsStatementGenerator.GetInsertFields(null)}
        )
        SELECT
            iuc.name,
            t.table_id,
            'DBMS',
            iuc.primary_key,
            'A',
            0,
            iuc.description,
            iuc.disabled,
            {updateIdParam},
            {userParam},
            {userParam},
            {CustomFieldsStatementGenerator.GetInsertFields("iuc")}
        FROM
            [tmp_import_unique_constraints] iuc
        INNER JOIN [tables] t ON
                iuc.[object_name] = t.[name]
            AND	COALESCE(iuc.[object_schema], '') = COALESCE(t.[schema], '')
            AND (iuc.[object_type] IS NULL OR iuc.[object_type] = t.[object_type])
            AND iuc.[database_id] = t.[database_id]
        LEFT JOIN [unique_constraints] uc ON
                iuc.[name] = uc.[name]
            AND t.[table_id] = uc.[table_id]
        WHERE
                iuc.[update_id] = {updateIdParam}
            AND iuc.[database_id] = {databaseIdParam}
            AND	uc.[unique_constraint_id] IS NULL
            AND t.[update_id] = {updateIdParam};
        ";
    }
    #endregion
        
    #region TMP_IMPORT UNIQUE_CONSTRAINT ACTUALIZATION
    /// <summary>
    /// A constraint is marked 'D' when its table was touched by this import but no staged row for
    /// this update and database matches it by name and table. Only rows with source 'DBMS' are
    /// affected.
    /// </summary>
    public string SoftDeleteUnqiueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        // The staged rows are filtered inside the derived table rather than in the outer WHERE,
        // because there the IS NULL test would discard exactly the unmatched constraints this
        // statement must find.
        return
        $@"
        UPDATE uc
        SET
            uc.[status] = 'D',
            uc.[update_id] = {updateIdParam},
            uc.[modified_by] = {userParam}
        FROM
            [unique_constraints] uc
        INNER JOIN [tables] t ON
            uc.[table_id] = t.[table_id]
        LEFT JOIN 
        (
        -- get tmp_import_unqiue_constraints for current import
            SELECT
                [name],
                [object_name],
                [object_schema],
                [object_type],
                [database_id]
            FROM
                [tmp_import_unique_constraints] iuc
            WHERE
                    iuc.[update_id] = {updateIdParam}
                AND iuc.[database_id] = {databaseIdParam}
        ) iuc ON
                uc.[name] = iuc.[name]
            AND t.[name] = iuc.[object_name]
            AND COALESCE(t.[schema], '') = COALESCE(iuc.[object_schema], '')
            AND (iuc.[object_type] IS NULL OR t.[object_type] = iuc.[object_type])
            AND t.[database_id] = iuc.[database_id]
        WHERE 
                iuc.name IS NULL
            AND uc.[status] != 'D'  -- change status for not yet deleted constraints to avoid duplicated entries
            AND t.[update_id] = {updateIdParam}
            AND uc.[source] = 'DBMS';
        ";
    }

    /// <summary>
    /// Every matched constraint is reset to source 'DBMS', status 'A' and temp_sync_status 0,
    /// including one soft-deleted earlier. The existing description wins unless it is NULL or zero
    /// length; for example '' is replaced by the imported text, while 'Orders key' is kept.
    /// </summary>
    public string UpdateUniqueConstraints(SqlParameter databaseIdParam, SqlParameter updateIdParam, SqlParameter userParam)
    {
        return
        $@"
        UPDATE uc
        SET
            [name] = iuc.name,
            [primary_key] = iuc.primary_key,
            [source] = 'DBMS',
            [status] = 'A',
            [temp_sync_status] = 0,
            [disabled] = iuc.disabled,
            [description] = CASE
                                WHEN uc.[description] IS NULL
                                    OR DATALENGTH(uc.description) = 0
                                THEN iuc.description
                                ELSE uc.description
                            END,
            [update_id] = {updateIdParam},
            [modified_by] = {userParam},
            --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
            {CustomFieldsStatementGenerator.GetUpdateFields("uc", "iuc", false)}
        FROM 
            [unique_constraints] uc
        INNER JOIN [tables] t ON
            uc.[table_id] = t.[table_id]
        INNER JOIN [tmp_import_unique_constraints] iuc ON
                uc.[name] = iuc.[name]
            AND t.[name] = iuc.[object_name]
            AND COALESCE(t.[schema], '') = COALESCE(iuc.[object_schema], '')
            AND (iuc.[object_type] IS NULL OR t.[object_type] = iuc.[object_type])
            AND t.[database_id] = iuc.[database_id]
        WHERE
                iuc.[update_id] = {updateIdParam}
            AND iuc.[database_id] = {databaseIdParam}
            AND t.[update_id] = {updateIdParam};
        ";
    }

    /// <summary>
    /// The cursor walks the distinct custom field names enabled for this database with
    /// update_values = 1 and key_visibility = 1, and runs one dynamic UPDATE per name. If no field
    /// qualifies, the loop body never runs.
    /// </summary>
    public string UpdateUniqueConstraintsCustomFields(SqlParameter databaseIdParam, SqlParameter updateIdParam)
    {
        // QUOTENAME wraps each column name, and the update and database ids are converted to text
        // and concatenated into the statement, since EXEC(@sql) runs in its own scope without the
        // outer parameters. The doubled quotes '''' become '' inside the dynamic SQL, the
        // empty-string default for COALESCE.
        return
        $@"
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
                AND cf.key_visibility = 1;

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            SET @sql = N'
            UPDATE uc
            SET
                uc.'+QUOTENAME(@cf_name)+' = iuc.'+QUOTENAME(@cf_name)+'
            FROM 
                [unique_constraints] uc
            INNER JOIN [tables] t ON
                uc.[table_id] = t.[table_id]
            INNER JOIN [tmp_import_unique_constraints] iuc ON
                    uc.[name] = iuc.[name]
                AND t.[name] = iuc.[object_name]
                AND COALESCE(t.[schema], '''') = COALESCE(iuc.[object_schema], '''')
                AND (iuc.[object_type] IS NULL OR t.[object_type] = iuc.[object_type])
                AND t.[database_id] = iuc.[database_id]
            WHERE
                    iuc.[update_id] = '+CONVERT(NVARCHAR(MAX), {updateIdParam})+'
                AND iuc.[database_id] = '+CONVERT(NVARCHAR(MAX), {databaseIdParam})+'
                AND t.[update_id] = '+CONVERT(NVARCHAR(MAX), {updateIdParam})+'
                ';
            EXEC(@sql);
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
    }
    #endregion
}
