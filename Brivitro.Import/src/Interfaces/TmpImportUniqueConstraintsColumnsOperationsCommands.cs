/*
 * Builds three T-SQL statements that bring unique_constraints_columns in line with the staging
 * rows in tmp_import_unique_constraints_columns for one database and update: update matching rows,
 * insert missing ones and soft-delete vanished ones. Each SqlParameter is placed in the text by
 * interpolation, which writes its parameter name, such as @update_id, so the caller must send the
 * same parameters with the command. Only tables whose update_id equals the current update are
 * touched. Staging rows match stored tables by name, database, schema with null taken as empty,
 * and object type when the staging row gives one.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

internal class TmpImportUniqueConstraintsColumnsOperationsCommands :
    ITmpImportUniqueConstraintsColumnsOperationsCommands
{
    /// <summary>
    /// Marks as deleted the column rows of DBMS-sourced constraints that have no staging match or
    /// whose constraint is already deleted.
    /// </summary>
    public string SoftDeleteUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        // The LEFT JOIN leaves iucc.column_name null when no staging row matches. For example, a
        // stored column Id in constraint PK_T of table dbo.T that the new import no longer lists
        // gets status D.
        return $@"
        UPDATE ucc
        SET
            ucc.[status] = 'D',
            ucc.[update_id] = {updateIdParam},
            ucc.[modified_by] = {userParam}
        FROM
            [unique_constraints_columns] ucc
        INNER JOIN [columns] c ON
            ucc.[column_id] = c.[column_id]
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [unique_constraints] uc ON
            ucc.[unique_constraint_id] = uc.[unique_constraint_id]
        LEFT JOIN 
        (
        -- get tmp_import_unqiue_constraints_columns for current import
            SELECT
                [column_name],
                [constraint_name],
                [object_name],
                [object_schema],
                [object_type],
                [database_id]
            FROM
                [tmp_import_unique_constraints_columns] iucc
            WHERE
                    iucc.[update_id] = {updateIdParam}
                AND iucc.[database_id] = {databaseIdParam}
        ) iucc ON
                c.[name] = iucc.[column_name]
            AND uc.[name] = iucc.[constraint_name]
            AND t.[name] = iucc.[object_name]
            AND COALESCE(t.[schema], '') = COALESCE(iucc.[object_schema], '')
            AND (iucc.[object_type] IS NULL OR iucc.[object_type] = t.[object_type])
            AND t.[database_id] = iucc.[database_id]
        WHERE 
                uc.[source] = 'DBMS'
            AND ucc.[status] != 'D' -- change status for not yet deleted columns to avoid duplicated entries
            AND	(iucc.column_name IS NULL OR uc.status = 'D')
            AND t.[update_id] = {updateIdParam};
        ";
    }

    /// <summary>
    /// Adds an active row, with temp_sync_status 0 and the staging ordinal, for each staging entry
    /// whose table, column and constraint already exist but that has no stored pair. The LEFT JOIN
    /// on unique_constraints_columns finds pairs of any status, so a soft-deleted pair is not
    /// inserted again; the update statement reactivates it instead.
    /// </summary>
    public string InsertUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        // parent_c is the column that matches both the staging path and name. When it has a
        // parent_id, c must share that parent, which narrows a name that appears under several
        // parents. When no path match exists, every column of that name in the table qualifies.
        return $@"
        INSERT INTO [unique_constraints_columns]
        (
            [unique_constraint_id],
            [column_id],
            [ordinal_position],
            [status],
            [temp_sync_status],
            [update_id],
            [created_by],
            [modified_by]
        )
        SELECT
            uc.unique_constraint_id,
            c.column_id,
            iucc.ordinal_position,
            'A',
            0,
            {updateIdParam},
            {userParam},
            {userParam}
        FROM
            [tmp_import_unique_constraints_columns] iucc
        INNER JOIN [tables] t ON
                iucc.[object_name] = t.[name]
            AND COALESCE(iucc.[object_schema], '') = COALESCE(t.[schema], '')
            AND (iucc.[object_type] IS NULL OR iucc.[object_type] = t.[object_type])
            AND iucc.[database_id] = t.[database_id]
        LEFT JOIN [columns] parent_c ON
                t.[table_id] = parent_c.[table_id]
            AND iucc.[column_path] = parent_c.[path]
            AND iucc.[column_name] = parent_c.[name]		
        INNER JOIN [columns] c ON
                t.[table_id] = c.[table_id]
            AND iucc.[column_name] = c.[name]
            AND 
            (
                parent_c.[parent_id] IS NULL 
                OR
                c.[parent_id] = parent_c.[parent_id]
            )
        INNER JOIN [unique_constraints] uc ON
                iucc.[constraint_name] = uc.[name]
            AND t.[table_id] = uc.[table_id]
        LEFT JOIN [unique_constraints_columns] ucc ON
                c.[column_id] = ucc.[column_id]
            AND uc.[unique_constraint_id] = ucc.[unique_constraint_id]
        WHERE
                iucc.[update_id] = {updateIdParam}
            AND iucc.[database_id] = {databaseIdParam}
            AND	ucc.[unique_constraint_column_id] IS NULL
            AND t.[update_id] = {updateIdParam};
        ";
    }

    /// <summary>
    /// Sets every matched stored pair to status A with the staging ordinal, whatever its previous
    /// status, so pairs deleted earlier come back when they reappear in staging. Matching here uses
    /// names only, not the column path.
    /// </summary>
    public string UpdateUniqueConstraintsColumns(SqlParameter databaseIdParam, SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return $@"
        UPDATE ucc
        SET
            [ordinal_position] = iucc.ordinal_position,
            [status] = 'A',
            [temp_sync_status] = 0,
            [update_id] = {updateIdParam},
            [modified_by] = {userParam}
        FROM 
            [unique_constraints_columns] ucc
        INNER JOIN [columns] c ON
            ucc.[column_id] = c.[column_id]
        INNER JOIN [tables] t ON
            c.[table_id] = t.[table_id]
        INNER JOIN [unique_constraints] uc ON
            ucc.[unique_constraint_id] = uc.[unique_constraint_id]
        INNER JOIN [tmp_import_unique_constraints_columns] iucc ON
				uc.[name] = iucc.[constraint_name]
			AND c.[name] = iucc.[column_name]
			AND t.[name] = iucc.[object_name]
			AND (iucc.[object_type] IS NULL OR iucc.[object_type] = t.[object_type])
			AND COALESCE(t.[schema], '') = COALESCE(iucc.[object_schema], '')
			AND t.[database_id] = iucc.[database_id]
        WHERE
				iucc.[update_id] = {updateIdParam}
			AND iucc.[database_id] = {databaseIdParam}
			AND t.[update_id] = {updateIdParam};
        ";
    }
}
