/*
 * Builds the T-SQL text that syncs relationships from tmp_import_relations into tables_relations
 * for one database and update id. InsertStagingRelationshipsTables resolves each relation's pk and
 * fk tables to table ids in tmp_staging_import_relations_tables. The insert, update, soft-delete
 * and custom-field statements all join that staging table, so it must be filled first. A relation
 * is identified by name together with its pk and fk table ids, and deletion only sets status to
 * 'D'. The interpolated SqlParameter arguments put their ParameterName into the text, so the
 * caller must supply matching parameters.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands;

public class TmpImportRelationshipsOperationsCommands :
    ITmpImportRelationshipsOperationsCommands
{
    /// <summary>
    /// Inserts each staged relation that has no stored row with the same name and table pair, as
    /// active with source 'DBMS', created and modified by the given user. INSERT ... SELECT matches
    /// columns by position, so the two CustomFieldsStatementGenerator.GetInsertFields calls must
    /// yield lists of equal length in the same order. A relation whose tables weren't resolved is
    /// absent from staging and is never inserted.
    /// </summary>
    public string InsertRelationships(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        INSERT INTO [tables_relations]
        (
            [pk_table_id],
            [fk_table_id],
            [name],
            [status],
            [temp_sync_status],
            [source],
            [description],
            [update_rule],
            [delete_rule],
            [pk_type],
            [fk_type],
            [update_id],
            [created_by],
            [modified_by],
            {CustomFieldsStatementGenerator.GetInsertFields()}
        )
        SELECT
            irt.pk_table_id,
            irt.fk_table_id,
            ir.name,
            'A',
            0,
            'DBMS',
            ir.description,
            ir.update_rule,
            ir.delete_rule,
            ir.pk_type,
            ir.fk_type,
            {updateIdParam},
            {userParam},
            {userParam},
            {CustomFieldsStatementGenerator.GetInsertFields("ir")}
        FROM 
            [tmp_import_relations] ir
        INNER JOIN [tmp_staging_import_relations_tables] irt ON
                ir.id = irt.tmp_import_relation_id
        LEFT JOIN [tables_relations] tr ON
                tr.pk_table_id = irt.pk_table_id
            AND tr.fk_table_id = irt.fk_table_id
            AND tr.[name] = ir.[name]
        WHERE
                tr.[table_relation_id] IS NULL
            AND ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
        ";
    }

    /// <summary>
    /// Resolves table ids for each imported relation. When is_pk_from_current_database is 1, the pk
    /// table is looked up in the importing database. Otherwise pk_table_database_name is matched to
    /// databases.name, and the flag in the LEFT JOIN condition keeps that lookup off for local
    /// tables. If no database has that name, pk_database_id is NULL and the inner join to tables
    /// drops the relation. Several databases sharing the name give one staging row each. The fk
    /// side works the same way, and a NULL schema matches an empty one.
    /// </summary>
    public string InsertStagingRelationshipsTables(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam)
    {
        return @$"
        INSERT INTO [tmp_staging_import_relations_tables]
        (
            [tmp_import_relation_id],
            [pk_database_id],
            [fk_database_id],
            [pk_table_id],
            [fk_table_id]
        )
        SELECT
            tmp_import_relation_id,
            pk_database_id,
            fk_database_id,
            pk_t.table_id as pk_table_id,
            fk_t.table_id as fk_table_id
        FROM
        (
            SELECT
                ir.id as tmp_import_relation_id,
                CASE WHEN
                    is_pk_from_current_database = 1 THEN ir.database_id
                    ELSE pk_db.database_id
                END AS pk_database_id,
                CASE WHEN
                    is_fk_from_current_database = 1 THEN ir.database_id
                    ELSE fk_db.database_id
                END AS fk_database_id,
                ir.pk_table_schema,
                ir.pk_table_name,
                ir.fk_table_schema,
                ir.fk_table_name
            FROM 
                tmp_import_relations as ir
            LEFT JOIN databases pk_db ON
                    ir.pk_table_database_name = pk_db.name
                AND is_pk_from_current_database = 0
            LEFT JOIN databases fk_db ON
                    ir.fk_table_database_name = fk_db.name
                AND is_fk_from_current_database = 0
            WHERE
                    ir.[update_id] = {updateIdParam}
                AND ir.[database_id] = {databaseIdParam}
        ) t
        INNER JOIN [tables] pk_t ON
                pk_t.database_id = t.pk_database_id
            AND ISNULL(pk_t.[schema], '') = ISNULL(t.pk_table_schema, '')
            AND pk_t.[name] = t.pk_table_name
        INNER JOIN [tables] fk_t ON
                fk_t.database_id = t.fk_database_id
            AND ISNULL(fk_t.[schema], '') = ISNULL(t.fk_table_schema, '')
            AND fk_t.[name] = t.fk_table_name
        ";
    }

    /// <summary>
    /// Marks relations with source 'DBMS' as deleted when no staged relation of this update has the
    /// same name and table pair. Both the database test and the update test need only one side to
    /// match, so a relation reaching into another database is still checked. For example, a
    /// relation whose fk table is in this database but neither of whose tables carries this
    /// update_id is kept, even if it is missing from the import.
    /// </summary>
    public string SoftDeleteRelationships(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        UPDATE tr
        SET
            tr.[status] = 'D',
            tr.[update_id] = {updateIdParam},
            tr.[modified_by] = {userParam}
        FROM 
            [tables_relations] tr 
        INNER JOIN tables pk_t ON
            tr.pk_table_id = pk_t.table_id
        INNER JOIN tables fk_t ON
            tr.fk_table_id = fk_t.table_id
        LEFT JOIN 
        (
            SELECT
                ir.name,
                irt.pk_table_id,
                irt.fk_table_id
            FROM
                [tmp_import_relations] ir
            INNER JOIN [tmp_staging_import_relations_tables] irt ON
                ir.id = irt.tmp_import_relation_id
            WHERE
                    ir.[update_id] = {updateIdParam}
                AND ir.[database_id] = {databaseIdParam}
        ) itr ON
                tr.name = itr.name
            AND tr.pk_table_id = itr.pk_table_id
            AND tr.fk_table_id = itr.fk_table_id
        WHERE
            itr.name IS NULL
            AND tr.[status] != 'D'  -- change status for not yet deleted relations to avoid duplicated entries
            AND tr.[source] = 'DBMS'
            AND
            -- one table of relationship must exists in a database being updated
            (
                pk_t.database_id = {databaseIdParam}
                OR
                fk_t.database_id = {databaseIdParam}
            )
            -- one table of relationship must have been updated in the update 
            -- remove the relationship
            AND 
            (
                pk_t.update_id = {updateIdParam}
                OR
                fk_t.update_id = {updateIdParam}
            )
        ";
    }

    /// <summary>
    /// Refreshes matched relations: status becomes 'A' again and the update and delete rules come
    /// from the import. The description is taken from the import only when the stored one is NULL
    /// or zero bytes long. For example, a stored '' is replaced by the imported text, while a
    /// stored 'Order lines' is kept.
    /// </summary>
    public string UpdateRelationships(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam,
        SqlParameter userParam)
    {
        return @$"
        UPDATE tr
        SET
            [name] = ir.name,
            [status] = 'A',
            [temp_sync_status] = 0,
            [update_rule] = ir.update_rule,
            [delete_rule] = ir.delete_rule,
            [description] = 
                CASE
                    WHEN tr.description IS NULL
                        OR DATALENGTH(tr.description) = 0
                    THEN ir.description
                    ELSE tr.description
            END,
            [update_id] = {updateIdParam},
            [modified_by] = {userParam},
            --no need to trim or check for datalength as SQL Server will trim any number of whitespaces to empty string
            {CustomFieldsStatementGenerator.GetUpdateFields("tr", "ir", false)}
        FROM 
            [tmp_import_relations] ir
        INNER JOIN [tmp_staging_import_relations_tables] irt ON
                ir.id = irt.tmp_import_relation_id
        INNER JOIN [tables_relations] tr ON
                tr.pk_table_id = irt.pk_table_id
            AND tr.fk_table_id = irt.fk_table_id
            AND tr.name = ir.name
        WHERE
                ir.[update_id] = {updateIdParam}
            AND ir.[database_id] = {databaseIdParam}
        ";
    }

    /// <summary>
    /// Copies each custom field's column of that name from tmp_import_relations to the matched
    /// tables_relations rows. It takes only fields visible for relations that have update_values
    /// set for this database. A column name can't be a parameter, so a cursor walks the distinct
    /// field names and builds one UPDATE string for each, run through EXEC. EXEC runs in its own
    /// scope, where the outer parameters aren't visible, so their values are concatenated into that
    /// string. With no matching field the loop body never runs.
    /// </summary>
    public string UpdateRelationshipsCustomFields(
        SqlParameter databaseIdParam,
        SqlParameter updateIdParam)
    {
        return @$"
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
                AND cf.relation_visibility = 1;

        OPEN cf_cursor;

        FETCH NEXT FROM cf_cursor INTO @cf_name;

        WHILE @@FETCH_STATUS = 0
        BEGIN
            EXEC('
            UPDATE tr
            SET
                tr.'+@cf_name+' = ir.'+@cf_name+'
            FROM 
                [tmp_import_relations] ir
            INNER JOIN [tmp_staging_import_relations_tables] irt ON
                    ir.id = irt.tmp_import_relation_id
            INNER JOIN [tables_relations] tr ON
                    tr.pk_table_id = irt.pk_table_id
                AND tr.fk_table_id = irt.fk_table_id
                AND tr.name = ir.name
            WHERE
                    ir.[update_id] = '+{updateIdParam}+'
                AND ir.[database_id] = '+{databaseIdParam}+';
        ')
            FETCH NEXT FROM cf_cursor INTO @cf_name;
        END

        CLOSE cf_cursor;
        DEALLOCATE cf_cursor;
        ";
    }
}
