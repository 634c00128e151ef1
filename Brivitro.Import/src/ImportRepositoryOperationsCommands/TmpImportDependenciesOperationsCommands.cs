/*
 * Produces T-SQL scripts, as strings, that merge dependency rows staged in tmp_import_dependencies
 * into the dependencies table for one import run, identified by the update id. SqlParameters
 * appear in the text by name through their ToString. The scripts use one another's output: staged
 * rows get database ids resolved, then a dependency type, then a link to any matching existing
 * dependency. Unlinked rows are inserted and linked ones updated, each stamped with the update id,
 * and the delete then removes dependencies of the imported database that this run did not stamp,
 * so it has to run after the insert and update.
 */
using Brivitro.Import.Interfaces;
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.ImportRepositoryOperationsCommands
{
    public class TmpImportDependenciesOperationsCommands : ITmpImportDependenciesOperationsCommands
    {
        public string DeleteDependencies(SqlParameter hostParam, SqlParameter databaseNameParam, SqlParameter updateIdParam)
        {
            // Rows with a NULL update_id are named explicitly because != alone yields unknown for
            // NULL and would keep them. Only rows whose referencing side is the given database
            // name and host and whose source is 'DBMS' are removed.
            var script = $@"-- delete dependencies from imported database if they were not inserted nor updated in current import
DELETE dep
FROM
    dependencies dep
WHERE
        (dep.update_id != {updateIdParam} OR dep.update_id IS NULL)
    AND dep.[referencing_database] = {databaseNameParam}
    AND dep.[referencing_server] = {hostParam}
    AND dep.[source] = 'DBMS';";

            return script;
        }

        public string InsertDependencies(SqlParameter updateIdParam, SqlParameter userParam)
        {
            // Adds only this run's staged rows that UpdateTmpDependenciesDependencyId did not link
            // (dependency_id still NULL), so that script must run first or existing dependencies
            // would be inserted again. New rows get the update id, which spares them from
            // DeleteDependencies, and the user as both creator and modifier.
            var script = $@"INSERT INTO [dependencies]
(
    [referencing_server],
    [referencing_database],
    [referencing_schema],
    [referencing_name],
    [referencing_type],
    [referenced_server],
    [referenced_database],
    [referenced_schema],
    [referenced_name],
    [referenced_type],
    [is_caller_dependent],
    [is_ambiguous],
    [dependency_type],
    [update_id],
    [status],
    [temp_sync_status],
    [created_by], 
    [modified_by]
)
SELECT 
    tmp.[referencing_server],
    tmp.[referencing_database],
    tmp.[referencing_schema],
    tmp.[referencing_name],
    tmp.[referencing_type],
    tmp.[referenced_server],
    tmp.[referenced_database],
    tmp.[referenced_schema],
    tmp.[referenced_name],
    tmp.[referenced_type],
    tmp.[is_caller_dependent],
    tmp.[is_ambiguous],
    tmp.[dependency_type],
    {updateIdParam},
    'A',
    0,
    {userParam},
    {userParam}
FROM
    [tmp_import_dependencies] tmp
WHERE
    tmp.update_id = {updateIdParam}
    AND tmp.dependency_id IS NULL;";
            return script;
        }

        public string UpdateDependencies(SqlParameter updateIdParam, SqlParameter userParam)
        {
            // Touches only existing dependencies linked through tmp.dependency_id. Each COALESCE
            // keeps a stored non-NULL value and takes the staged one only where the stored one is
            // NULL: stored NULL with staged 'X' gives 'X', while stored 'Y' stays 'Y'.
            var script = $@"UPDATE dep
SET
    dep.[status] = 'A',
    dep.[temp_sync_status] = 0,
    dep.[referenced_type] = COALESCE(dep.[referenced_type],tmp.[referenced_type]),
    dep.[referencing_type] = COALESCE(dep.[referencing_type],tmp.[referencing_type]),
    dep.[is_caller_dependent] = COALESCE(dep.[is_caller_dependent],tmp.[is_caller_dependent]),
    dep.[is_ambiguous] = COALESCE(dep.[is_ambiguous],tmp.[is_ambiguous]),
    dep.[dependency_type] = COALESCE(dep.[dependency_type],tmp.[dependency_type]),
    dep.[update_id] = {updateIdParam},
    dep.[modified_by] =  {userParam}
FROM
    dependencies dep
INNER JOIN tmp_import_dependencies tmp ON
    dep.dependency_id = tmp.dependency_id
WHERE
    tmp.update_id = {updateIdParam}";
            return script;
        }

        public string UpdateDependenciesReferencedType(SqlParameter updateIdParam, SqlParameter userParam)
        {
            // Fills referenced_type only where it is still NULL, looking the referenced object up
            // in tables and procedures of the staged referenced_database_id, with a NULL schema
            // matching a NULL schema. A table match wins over a procedure match, and if neither
            // matches the column stays NULL.
            var script = $@"UPDATE dep
SET
    dep.[referenced_type] = ISNULL(t.[object_type], p.[object_type]),
    dep.[modified_by] = {userParam}
FROM 
    [dependencies] dep
INNER JOIN [tmp_import_dependencies] tmp ON
    dep.dependency_id		 = tmp.dependency_id
LEFT JOIN [tables] t ON
    COALESCE(t.[schema], '') = COALESCE(dep.[referenced_schema], '')
    AND t.[name]			 = dep.[referenced_name]
    AND t.[database_id]		 = tmp.[referenced_database_id]
LEFT JOIN [procedures] p ON 
    COALESCE(p.[schema], '') = COALESCE(dep.[referenced_schema], '')
    AND p.[name]			 = dep.[referenced_name]
    AND p.[database_id]		 = tmp.[referenced_database_id]
WHERE
        dep.[referenced_type] IS NULL
    AND	tmp.update_id = {updateIdParam}";

            return script;
        }

        public string UpdateTmpDependenciesDatabaseIds(SqlParameter updateIdParam)
        {
            // Resolves both database ids by exact name and host. Because these are LEFT JOINs, an
            // unmatched side is set to NULL rather than the row being skipped, and that row then
            // finds nothing in the later lookups keyed on these ids.
            var script = $@"UPDATE tmp
SET
    tmp.referencing_database_id = referencing_db.database_id,
    tmp.referenced_database_id  = referenced_db.database_id
FROM
    tmp_import_dependencies tmp
LEFT JOIN [databases] referencing_db ON
        tmp.[referencing_database] = referencing_db.[name]
    AND	tmp.[referencing_server]   = referencing_db.[host]
LEFT JOIN [databases] referenced_db ON
        tmp.[referenced_database]  = referenced_db.[name]
    AND	tmp.[referenced_server]    = referenced_db.[host]
WHERE
    tmp.update_id = {updateIdParam};";

            return script;
        }


        public string UpdateTmpDependenciesDependencyId(SqlParameter updateIdParam)
        {
            // Links staged rows to existing 'DBMS' dependencies by the full referencing and
            // referenced identity. Server names are compared lower-cased, the other parts as their
            // column collation compares them, and NULL schemas match each other through COALESCE
            // to ''. Staged rows with no match are not changed.
            var script = $@"UPDATE tmp 
SET
    tmp.dependency_id = dep.dependency_id
FROM
    tmp_import_dependencies tmp
INNER JOIN dependencies dep ON
        LOWER(dep.referencing_server)        = LOWER(tmp.referencing_server)
    AND dep.referencing_database             = tmp.referencing_database
    AND COALESCE(dep.referencing_schema, '') = COALESCE(tmp.referencing_schema, '')
    AND dep.referencing_name                 = tmp.referencing_name
    AND LOWER(dep.referenced_server)         = LOWER(tmp.referenced_server)
    AND dep.referenced_database              = tmp.referenced_database
    AND COALESCE(dep.referenced_schema, '')  = COALESCE(tmp.referenced_schema, '')
    AND dep.referenced_name                  = tmp.referenced_name
WHERE
        tmp.update_id = {updateIdParam}
    AND dep.source = 'DBMS';";

            return script;
        }

        public string UpdateTmpDependenciesDependencyType(SqlParameter updateIdParam)
        {
            // Relies on referenced_database_id set by UpdateTmpDependenciesDatabaseIds. The CTE
            // gives each trigger the database and schema of its table, so triggers are matched the
            // same way as tables and procedures. When a procedure and a table share a database,
            // schema and name, the procedure's object_type is used.
            var script = $@"WITH triggers_database_id AS
(
    SELECT
        t.[database_id],
        t.[schema],
        tr.[name],
        tr.[trigger_id],
        tr.[type]
    FROM
        [tables] t
    INNER JOIN [triggers] tr ON
        t.[table_id] = tr.[table_id]
)
UPDATE tmp
SET
    tmp.[dependency_type] =
        COALESCE -- Order in COALESCE is logic moved from code to database
        (
            p.[object_type],
            t.[object_type],
            tr.[type]
        )
FROM
    tmp_import_dependencies tmp
LEFT JOIN [procedures] p ON
        p.[database_id]  = tmp.[referenced_database_id]
    AND p.[schema]		 = tmp.[referenced_schema]
    AND p.[name]		 = tmp.[referenced_name]
LEFT JOIN [tables] t ON
        t.[database_id]  = tmp.[referenced_database_id]
    AND t.[schema]		 = tmp.[referenced_schema]
    AND t.[name]		 = tmp.[referenced_name]
LEFT JOIN [triggers_database_id] tr ON
        tr.[database_id] = tmp.[referenced_database_id]
    AND tr.[schema]		 = tmp.[referenced_schema]
    AND tr.[name]		 = tmp.[referenced_name]
WHERE
    tmp.update_id = {updateIdParam};";

            return script;
        }
    }
}
