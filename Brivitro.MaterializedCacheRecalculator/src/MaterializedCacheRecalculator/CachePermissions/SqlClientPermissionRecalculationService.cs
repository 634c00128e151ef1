/*
 * Runs the same script lists as the EF service, but over a SqlConnection opened from a
 * caller-supplied connection string, with one connection per call. Recalculate runs its scripts
 * inside one SqlTransaction. AreaAncestorsRecalculate and RecalculateAll pass no transaction, so
 * each script commits on its own.
 */
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;
using Brivitro.MaterializedCacheRecalculator.Cache;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;


public class SqlClientPermissionRecalculationService : PermissionRecalculationServiceBase, ISqlClientPermissionRecalculationService
{
    public SqlClientPermissionRecalculationService(IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache) : base(repositoryPermissionsMemoryCache)
    {
    }

    public async Task AreaAncestorsRecalculate(string connectionString)
    {
        await using var db = new SqlConnection(connectionString);
        await db.OpenAsync();
        await ExecuteSqlRaw(db, null, PermissionRecalculationQueryProvider.GetAreaPermissionAncestorsCacheRecalculationSQL());
    }

    /// <summary>
    /// The interface takes the connection string first and the public method takes it second. Both
    /// are strings, so passing them in the wrong order still compiles.
    /// </summary>
    Task ISqlClientPermissionRecalculationService.Recalculate(string connectionString, string permissionObjectType)
    {
        return Recalculate(permissionObjectType, connectionString);
    }

    public async Task Recalculate(string permissionObjectType, string connectionString)
    {
        await using var db = new SqlConnection(connectionString);
        await db.OpenAsync();
        await using var transaction = db.BeginTransaction();
        try
        {
            // Every command is bound to this transaction, which SqlClient requires while a local
            // transaction is pending on the connection.
            await this.ExecuteSqlRaw(db, transaction, RecalculateTask(permissionObjectType));
            await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            await transaction.RollbackAsync();
            throw;
        }
    }

    public async Task RecalculateAll(string connectionString)
    {
        await using var db = new SqlConnection(connectionString);
        await db.OpenAsync();
        // Calling RecalculateGlobal here clears the memory cache before any script is executed.
        var globalScripts = RecalculateGlobal();
        var databaseScripts = RecalculateDatabases();
        var domainsScripts = RecalculateDomainsAndAreas();
        await ExecuteSqlRaw(db, null, globalScripts.Concat(databaseScripts).Concat(domainsScripts).ToArray());
    }

    private async Task ExecuteSqlRaw(SqlConnection connection, SqlTransaction transaction, params string[] scripts)
    {
        foreach (var script in scripts)
        {
            var command = new SqlCommand(script, connection);
            // A null transaction leaves the command in autocommit mode.
            command.Transaction = transaction;
            await command.ExecuteNonQueryAsync();
        }
    }
}
