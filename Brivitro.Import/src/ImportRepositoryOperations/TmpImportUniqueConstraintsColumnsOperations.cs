/*
 * Synchronizes imported unique-constraint column rows with an update followed by an insert, plus a
 * soft-delete statement unless the import is append-only. Each statement runs through
 * ExecuteSqlRaw with text from the commands object, a step name and three shared parameters:
 * database id, update id and user. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportUniqueConstraintsColumnsOperations : OperationsBase, ITmpImportUniqueConstraintsColumnsOperations
{
    public TmpImportUniqueConstraintsColumnsOperations(RepositoryDbContext context) : base(context)
    {
    }

    public int SynchronizeUniqueConstraintColumns(ITmpImportUniqueConstraintsColumnsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyImport, string user)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userParameter = new SqlParameter("@user", user);

        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userParameter
        ];

        // There is no staging step here, unlike the relationship operations, so the update runs
        // first.
        ExecuteSqlRaw(commands.UpdateUniqueConstraintsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "UpdateUniqueConstraintsColumns");

        ExecuteSqlRaw(commands.InsertUniqueConstraintsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "InsertUniqueConstraintsColumns");

        if (!appendOnlyImport)
        {
            // Skipped in append-only imports, which leaves two statements per call.
            ExecuteSqlRaw(commands.SoftDeleteUniqueConstraintsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "SoftDeleteUniqueConstraintsColumns");
        }

        return 0;
    }
}
