/*
 * Handles imported dependency rows through two separate entry points, each of which builds its own
 * SqlParameter set. Each passes SQL text from the supplied commands object to ExecuteSqlRaw,
 * together with a step name. Deletion is scoped by host, database name and update id, while
 * synchronization binds only the update id and the user. Neither method calls the other, and both
 * always return 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportDependenciesOperations : OperationsBase, ITmpImportDependenciesOperations
{
    public TmpImportDependenciesOperations(RepositoryDbContext context) : base(context)
    {
    }

    public int DeleteDependencies(ITmpImportDependenciesOperationsCommands commands, ISynchronizeParameters synchronizationParameters)
    {
        var updateIdParameter = new SqlParameter("@update_id", synchronizationParameters.UpdateId);
        var hostParameter = new SqlParameter("@host", synchronizationParameters.Host);
        var databaseNameParameter = new SqlParameter("@database_name", synchronizationParameters.DatabaseName);

        List<SqlParameter> parameters =
        [
            updateIdParameter, hostParameter, databaseNameParameter
        ];

        // This is the only statement in the method; no database id is bound for it, only host,
        // database name and update id.
        ExecuteSqlRaw(commands.DeleteDependencies(hostParameter, databaseNameParameter, updateIdParameter), parameters, "DeleteDependencies");

        return 0;
    }

    public int SynchronizeDependencies(ITmpImportDependenciesOperationsCommands commands, ISynchronizeParameters synchronizationParameters, string user)
    {
        var updateIdParameter = new SqlParameter("@update_id", synchronizationParameters.UpdateId);
        var userParameter = new SqlParameter("@user", user);

        List<SqlParameter> parameters =
        [
            updateIdParameter, userParameter
        ];

        // Three passes fill the temporary dependency rows (dependency id, database ids, dependency
        // type) before any stored dependency is updated or inserted.
        ExecuteSqlRaw(commands.UpdateTmpDependenciesDependencyId(updateIdParameter), parameters, "UpdateTmpDependenciesDependencyId");
        ExecuteSqlRaw(commands.UpdateTmpDependenciesDatabaseIds(updateIdParameter), parameters, "UpdateTmpDependenciesDatabaseIds");
        ExecuteSqlRaw(commands.UpdateTmpDependenciesDependencyType(updateIdParameter), parameters, "UpdateTmpDependenciesDependencyType");

        ExecuteSqlRaw(commands.UpdateDependencies(updateIdParameter, userParameter), parameters, "UpdateDependencies");
        ExecuteSqlRaw(commands.InsertDependencies(updateIdParameter, userParameter), parameters, "InsertDependencies");

        // The referenced type is set last, after both the update and the insert have run.
        ExecuteSqlRaw(commands.UpdateDependenciesReferencedType(updateIdParameter, userParameter), parameters, "UpdateDependenciesReferencedType");

        return 0;
    }
}
