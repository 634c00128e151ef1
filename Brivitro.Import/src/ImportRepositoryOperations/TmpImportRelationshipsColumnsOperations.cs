/*
 * Synchronizes imported relationship-column rows by running a staging insert, an update and an
 * insert, plus a soft-delete statement unless appendOnlyMode is set. Each statement runs through
 * ExecuteSqlRaw with SQL text from the commands object and a step name. Three shared parameters
 * carry the database id, update id and user. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportRelationshipsColumnsOperations : OperationsBase, ITmpImportRelationshipsColumnsOperations
{
    public TmpImportRelationshipsColumnsOperations(RepositoryDbContext context) : base(context)
    {
    }

    public int SynchronizeRelationshipsColumns(ITmpImportRelationshipsColumnsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyMode, string user)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userParameter = new SqlParameter("@user", user);

        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userParameter
        ];

        // Staging runs first, and it is the only step whose builder is not given the user
        // parameter.
        ExecuteSqlRaw(commands.InsertStagingRelationshipsColumns(databaseIdParameter, updateIdParameter), parameters, "InsertStagingRelationshipsColumns");

        ExecuteSqlRaw(commands.UpdateRelationshipsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "UpdateRelationshipsColumns");

        ExecuteSqlRaw(commands.InsertRelationshipsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "InsertRelationshipsColumns");

        if (!appendOnlyMode)
        {
            // Skipped in append-only mode, which leaves three statements per call instead of four.
            ExecuteSqlRaw(commands.SoftDeleteRelationshipsColumns(databaseIdParameter, updateIdParameter, userParameter), parameters, "SoftDeleteRelationshipsColumns");
        }

        return 0;
    }
}
