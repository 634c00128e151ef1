/*
 * Declares SQL text builders for the dependency stage. Only DeleteDependencies takes host and
 * database-name parameters. The other builders take the update id, some also take a user
 * parameter, and none of them takes a database id.
 */
using Microsoft.Data.SqlClient;

namespace Brivitro.Import.Interfaces;

public interface ITmpImportDependenciesOperationsCommands
{
    string DeleteDependencies(SqlParameter hostParam, SqlParameter databaseNameParam, SqlParameter updateIdParam);

    string InsertDependencies(SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateDependencies(SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateDependenciesReferencedType(SqlParameter updateIdParam, SqlParameter userParam);

    string UpdateTmpDependenciesDatabaseIds(SqlParameter updateIdParam);

    string UpdateTmpDependenciesDependencyId(SqlParameter updateIdParam);

    string UpdateTmpDependenciesDependencyType(SqlParameter updateIdParam);
}
