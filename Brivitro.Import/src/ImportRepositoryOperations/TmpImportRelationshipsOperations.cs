/*
 * Synchronizes imported relationship rows with a staging insert, an update, a custom-field update
 * and an insert. A soft-delete statement is added when the import is not append-only. Every
 * statement runs through ExecuteSqlRaw with text from the commands object, a step name and the
 * same three parameters: database id, update id and user. The method always returns 0.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.Data.SqlClient;
using System.Collections.Generic;

namespace Brivitro.Import.ImportRepositoryOperations;

internal class TmpImportRelationshipsOperations : OperationsBase, ITmpImportRelationshipsOperations
{
    public TmpImportRelationshipsOperations(RepositoryDbContext context) : base(context)
    {
    }

    public int SynchronizationRelationships(ITmpImportRelationshipsOperationsCommands commands, int databaseId, int updateId, bool appendOnlyImport, string user)
    {
        var databaseIdParameter = new SqlParameter("@database_id", databaseId);
        var updateIdParameter = new SqlParameter("@update_id", updateId);
        var userParameter = new SqlParameter("@user", user);

        List<SqlParameter> parameters =
        [
            databaseIdParameter, updateIdParameter, userParameter
        ];

        ExecuteSqlRaw(commands.InsertStagingRelationshipsTables(databaseIdParameter, updateIdParameter), parameters, "InsertStagingRelationshipsTables");

        ExecuteSqlRaw(commands.UpdateRelationships(databaseIdParameter, updateIdParameter, userParameter), parameters, "UpdateRelationships");

        // Custom fields are handled between UpdateRelationships and InsertRelationships; the
        // relationship-column chain has no such step.
        ExecuteSqlRaw(commands.UpdateRelationshipsCustomFields(databaseIdParameter, updateIdParameter), parameters, "UpdateRelationshipsCustomFields");

        ExecuteSqlRaw(commands.InsertRelationships(databaseIdParameter, updateIdParameter, userParameter), parameters, "InsertRelationships");

        if (!appendOnlyImport)
        {
            // Skipped in append-only imports, which leaves the chain at four statements.
            ExecuteSqlRaw(commands.SoftDeleteRelationships(databaseIdParameter, updateIdParameter, userParameter), parameters, "SoftDeleteRelationships");
        }

        return 0;
    }
}
