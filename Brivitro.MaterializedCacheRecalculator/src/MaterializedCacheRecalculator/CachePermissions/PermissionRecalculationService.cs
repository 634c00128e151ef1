/*
 * EF Core implementation of permission cache recalculation. It asks the base class for an ordered
 * list of SQL scripts and runs them one by one on the repository context. Only Recalculate wraps
 * its scripts in a transaction; RecalculateAll and AreaAncestorsRecalculate run each script on its
 * own.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.MaterializedCacheRecalculator.Cache;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace Brivitro.MaterializedCacheRecalculator.CachePermissions;

public class PermissionRecalculationService : PermissionRecalculationServiceBase, IPermissionRecalculationService
{
    private RepositoryDbContext _repositoryDbContext;
    private ILogger<PermissionRecalculationService> _logger;

    public PermissionRecalculationService(RepositoryDbContext repositoryDbContext,
        ILogger<PermissionRecalculationService> logger, IRepositoryPermissionsMemoryCache repositoryPermissionsMemoryCache)
        : base(repositoryPermissionsMemoryCache)
    {
        this._repositoryDbContext = repositoryDbContext;
        this._logger = logger;
    }

    public async Task AreaAncestorsRecalculate()
    {
        await this.ExecuteSqlRaw(PermissionRecalculationQueryProvider.GetAreaPermissionAncestorsCacheRecalculationSQL());
    }

    public async Task Recalculate(string permissionObjectType)
    {
        // Commands issued through ExecuteSqlRawAsync join this context transaction, so all scripts
        // for the type commit or roll back together.
        await using var transaction = await this._repositoryDbContext.Database.BeginTransactionAsync();
        try
        {
            await ExecuteSqlRaw(this.RecalculateTask(permissionObjectType));
            await transaction.CommitAsync();
        }
        catch (Exception ex)
        {
            // Logs the error, rolls back any partial work, then rethrows so callers still see the
            // failure.
            this._logger.LogError(ex, $"An error occurred with permission recalculation.",
                permissionObjectType);
            await transaction.RollbackAsync();
            throw;
        }
    }

    public async Task RecalculateAll()
    {
        // Scripts run in the order global, domain, area, database. The memory cache is cleared
        // while this list is built, before any SQL runs.
        await ExecuteSqlRaw(RecalculateGlobal().Concat(RecalculateDomainsAndAreas()).ToArray());
    }

    private async Task ExecuteSqlRaw(params string[] scripts)
    {
        foreach (var script in scripts)
        {
            await this._repositoryDbContext.Database.ExecuteSqlRawAsync(script);
        }
    }
}
