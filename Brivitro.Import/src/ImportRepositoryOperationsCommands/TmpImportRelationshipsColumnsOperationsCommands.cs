/*
 * Builds the T-SQL text that syncs the column pairs of imported relationships into
 * tables_relations_columns for one database and one update id. Each method only returns a string.
 * The SqlParameter arguments are interpolated, so each one's ParameterName goes into the text, and
 * the caller must attach matching parameters when it runs the command.
 * InsertStagingRelationshipsColumns resolves imported column names to column ids in
 * tmp_staging_import_relations_columns. The insert, update and soft-delete statements all join
 * that staging table and tables_relations, so the staging step and the relationship rows must come
 * first.
 */
using Brivitro.Import.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands;

public class TmpImportRelationshipsColumnsOperationsCommands :
    ITmpImportRelationshipsColumnsOperationsCommands
{
    /// <summary>
    /// Adds column pairs only for relationships already in tables_relations, matched by relation
    /// name plus the staged pk and fk table ids, as active rows with temp_sync_status 0. The LEFT
    /// JOIN with the IS NULL test skips any pair already stored for that relation, whatever its
    /// status, so running it again adds nothing twice. A staged pair whose relation isn't in
    /// tables_relations yet produces no row.
    /// </summary>
    public string InsertRelationshipsColumns(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        INSERT INTO [tables_relations_columns]
        (
            [table_relation_id],
            [column_fk_id],
            [column_pk_id],
            [ordinal_position],
            [status],
            [temp_sync_status],
            [update_id],
            [created_by],
            [modified_by]
        )
        SELECT 
            tr.table_relation_id,
            sirc.fk_col_id,
            sirc.pk_col_id,
            irc.ordinal_position,
            'A',
            0,
            {updateIdParam},
            {userParam},
            {userParam}
        FROM 
            [tmp_import_relations_columns] irc
        INNER JOIN tmp_staging_import_relations_columns sirc ON
            irc.id = sirc.tmp_import_relation_column_id
        INNER JOIN [tables_relations] tr ON
                irc.relation_name = tr.name
            AND sirc.pk_table_id = tr.pk_table_id
            AND sirc.fk_table_id = tr.fk_table_id
        LEFT JOIN [tables_relations_columns] trc ON
                tr.table_relation_id = trc.table_relation_id
            AND sirc.pk_col_id = trc.column_pk_id
            AND sirc.fk_col_id = trc.column_fk_id
        WHERE
                trc.[table_relation_column_id] IS NULL
            AND irc.[update_id] = {updateIdParam}
            AND irc.[database_id] = {databaseIdParam}
        ";
    }

    /// <summary>
    /// Maps each imported column pair to column ids. A relation row and its column rows pair up on
    /// name and on both table names and schemas, and the staged table ids then limit the column
    /// lookup to the right tables. Column path and name pick the column, and ISNULL(...,'') lets a
    /// NULL path match both NULL and an empty string. Every join is inner, so a column name that
    /// isn't found drops that pair.
    /// </summary>
    public string InsertStagingRelationshipsColumns(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam)
    {
        return @$"
        INSERT INTO [tmp_staging_import_relations_columns]
        (
            [tmp_import_relation_id],
            [tmp_import_relation_column_id],
            [pk_table_id],
            [fk_table_id],
            [pk_col_id],
            [fk_col_id]
        )
        SELECT
            ir.id as tmp_import_relation_id,
            irc.id as tmp_import_relation_column_id,
            irt.pk_table_id,
            irt.fk_table_id,
            pk_col.column_id as pk_col_id,
            fk_col.column_id as fk_col_id
        FROM
            [tmp_import_relations] ir
        INNER JOIN [tmp_import_relations_columns] irc ON
                ir.name = irc.relation_name
            AND ir.pk_table_name = irc.pk_table_name
            AND ISNULL(ir.pk_table_schema, '') = ISNULL(irc.pk_table_schema, '')
            AND ir.fk_table_name = irc.fk_table_name
            AND ISNULL(ir.fk_table_schema, '') = ISNULL(irc.fk_table_schema, '')
        INNER JOIN [tmp_staging_import_relations_tables] irt ON
            ir.id = irt.tmp_import_relation_id
        INNER JOIN [columns] pk_col ON
                irt.pk_table_id = pk_col.table_id
            AND ISNULL(irc.pk_column_path, '') = ISNULL(pk_col.[path], '')
            AND irc.pk_column_name = pk_col.name
        INNER JOIN [columns] fk_col ON
                irt.fk_table_id = fk_col.table_id
            AND ISNULL(irc.fk_column_path, '') = ISNULL(fk_col.[path], '')
            AND irc.fk_column_name = fk_col.name
        WHERE
                ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
        ";
    }

    /// <summary>
    /// Marks stored pairs as deleted ('D') when they belong to a relation with source 'DBMS' that
    /// touches this database through its pk or fk table, and no staged pair of this update matches
    /// them by relation id and both column ids. Relations with any other source are left alone.
    /// Unlike the relationship soft delete, it doesn't require either table to carry this
    /// update_id.
    /// </summary>
    public string SoftDeleteRelationshipsColumns(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        UPDATE trc
            SET
                trc.status = 'D',
                trc.update_id = {updateIdParam},
                trc.[modified_by] = {userParam}
        FROM 
            [tables_relations_columns] trc 
        INNER JOIN [tables_relations] tr ON
            trc.[table_relation_id] = tr.[table_relation_id]
        INNER JOIN columns pk_c ON
            trc.column_pk_id = pk_c.column_id
        INNER JOIN [tables] pk_t ON
            pk_c.table_id = pk_t.table_id
        INNER JOIN columns fk_c ON
            trc.column_fk_id = fk_c.column_id
        INNER JOIN tables  fk_t ON
            fk_c.table_id = fk_t.table_id
        LEFT JOIN 
        (
            SELECT
                tr.table_relation_id,
                sirc.pk_table_id,
                sirc.fk_table_id,
                sirc.pk_col_id,
                sirc.fk_col_id
            FROM
                [tmp_import_relations_columns] irc
            INNER JOIN tmp_staging_import_relations_columns sirc ON
                irc.id = sirc.tmp_import_relation_column_id
            INNER JOIN [tables_relations] tr ON
                    irc.relation_name = tr.name
                AND sirc.pk_table_id = tr.pk_table_id
                AND sirc.fk_table_id = tr.fk_table_id
            WHERE
                    irc.[update_id] = {updateIdParam}
                AND irc.[database_id] = {databaseIdParam}
        ) irc ON
                trc.table_relation_id = irc.table_relation_id
            AND pk_c.column_id = irc.pk_col_id
            AND fk_c.column_id = irc.fk_col_id
        WHERE
            irc.table_relation_id IS NULL
            AND trc.[status] != 'D' -- change status for not yet deleted columns to avoid duplicated entries
            AND tr.[source] = 'DBMS' 
            AND
            (
                pk_t.database_id = {databaseIdParam}
                OR
                fk_t.database_id = {databaseIdParam}
            );
        ";
    }

    /// <summary>
    /// Refreshes pairs found both in the import and in tables_relations_columns. ordinal_position
    /// is copied from the import and status is set back to 'A', so a pair marked 'D' earlier
    /// becomes active again when it reappears, instead of being inserted as a new row.
    /// </summary>
    public string UpdateRelationshipsColumns(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        UPDATE trc
            SET 
                ordinal_position = irc.ordinal_position,
                status = 'A',
                temp_sync_status = 0,
                update_id = {updateIdParam},
                [modified_by] = {userParam}
        FROM 
            tmp_import_relations_columns irc
        INNER JOIN tmp_staging_import_relations_columns sirc ON
            irc.id = sirc.tmp_import_relation_column_id
        INNER JOIN [tables_relations] tr ON
                irc.relation_name = tr.name
            AND sirc.pk_table_id = tr.pk_table_id
            AND sirc.fk_table_id = tr.fk_table_id
        INNER JOIN [tables_relations_columns] trc ON
                tr.table_relation_id = trc.table_relation_id
            AND sirc.pk_col_id = trc.column_pk_id
            AND sirc.fk_col_id = trc.column_fk_id
        WHERE
                irc.[update_id] = {updateIdParam}
            AND irc.[database_id] = {databaseIdParam}
        ";
    }
}
