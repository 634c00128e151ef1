/*
 * Moves one import's unique constraints from staging into the stored model using SQL built by the
 * supplied command object, in a fixed order: update matching rows, insert new ones, soft-delete
 * missing ones, then update custom fields. The same three SqlParameter objects go into each
 * builder, which writes their names into the SQL text, and also into the parameter list sent with
 * that text, so every name in the statement has a value bound to it.
 */
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using Brivitro.Import.Interfaces;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportUniqueConstraintsOperations : OperationsBase, ITmpImportUniqueConstraintsOperations
{
    public TmpImportUniqueConstraintsOperations(RepositoryDbContext context) : base(context)
    {
    }

    public int SynchronizeUniqueConstraints(ITmpImportUniqueConstraintsOperationsCommands commands, int databaseId,
        int updateId, bool appendOnlyMode, string user)
    {
        SqlParameter databaseIdParam = new SqlParameter("@database_id", databaseId);
        SqlParameter updateIdParam = new SqlParameter("@update_id", updateId);
        SqlParameter userParam = new SqlParameter("@user", user);

        List<SqlParameter> parameters = new()
        {
            databaseIdParam,
            updateIdParam,
            userParam
        };

        ExecuteSqlRaw(commands.UpdateUniqueConstraints(databaseIdParam, updateIdParam, userParam), parameters,
            nameof(ITmpImportUniqueConstraintsOperationsCommands.UpdateUniqueConstraints));

        ExecuteSqlRaw(commands.InsertUniqueConstraints(databaseIdParam, updateIdParam, userParam), parameters,
            nameof(ITmpImportUniqueConstraintsOperationsCommands.InsertUniqueConstraints));
        
        // In append-only mode the soft-delete step is skipped, so constraints absent from this
        // import keep their current status.
        if (!appendOnlyMode)
        {
            ExecuteSqlRaw(commands.SoftDeleteUnqiueConstraints(databaseIdParam, updateIdParam, userParam), parameters,
                nameof(ITmpImportUniqueConstraintsOperationsCommands.SoftDeleteUnqiueConstraints));
        }

        ExecuteSqlRaw(commands.UpdateUniqueConstraintsCustomFields(databaseIdParam, updateIdParam), parameters,
            nameof(ITmpImportUniqueConstraintsOperationsCommands.UpdateUniqueConstraintsCustomFields));

        return 0; 
    }
}
