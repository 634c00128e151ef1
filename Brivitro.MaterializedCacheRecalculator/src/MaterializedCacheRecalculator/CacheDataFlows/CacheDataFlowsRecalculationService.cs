/*
 * Runs the data-flow cache recalculation SQL as a single raw command on the repository context.
 * The script is loaded anew on each call and runs with no parameters and no explicit transaction.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.MaterializedCacheRecalculator.CacheDataFlows;

internal class CacheDataFlowsRecalculationService : ICacheDataFlowsRecalculationService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public CacheDataFlowsRecalculationService(RepositoryDbContext repositoryDbContext)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public async Task Recalculate()
    {
        var sql = CacheDataFlowsRecalculationQueryProvider.GetCacheDataFlowsRecalculationSQL();
        await repositoryDbContext.Database.ExecuteSqlRawAsync(sql);
    }
}
